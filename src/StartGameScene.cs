/*
 * Runs the start menu: Start logs the screen, shows a banner only while the RemoveAds pref is 0,
 * plays menu music and starts two self-rescheduling Invoke loops for the eye and oxygen images.
 * Update polls Escape and the RemoveAds pref. Button handlers play a click, then push level
 * selection or call IAPPlugin.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameScene : BaseMenu
{

    public GameObject eyeBlink;
    public GameObject oxygen;
    public GameObject buttonFullUpgrade;

    void Start()
    {
        GA_Analytics.LogScreen("StartScreen");

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowBanner(0);
        }

        SoundManager.Instance.StopBgSound();
        SoundManager.Instance.PlayBackGround((int)SoundManager.BgSound.MainMenu);


        // Arms the Escape check in Update; the first press clears it, so the back handler runs
        // once until something sets it true again.
        GameManager.Instance.isBack = true;
        EyeyBlinkOut();
        OxygenFadeOut();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.isBack == true)
        {
            GameManager.Instance.isBack = false;
            OnBackBtnPress();
        }

        // A value of 1 hides the upgrade button and becomes 2, so this runs once, while 2 still
        // keeps the banner off in Start.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            buttonFullUpgrade.SetActive(false);
            PlayerPrefs.SetInt("RemoveAds", 2);
            PlayerPrefs.Save();
        }
    }
    public void EyeBlinkIn()
    {
        CancelInvoke("EyeBlinkIn");

        eyeBlink.SetActive(true);

        Invoke("EyeyBlinkOut", 0.5f);
    }

    public void EyeyBlinkOut()
    {
        // Hidden 1.5 s, shown 0.5 s: a 2 s blink cycle. Cancelling its own pending call stops a
        // direct call from starting a second chain.
        CancelInvoke("EyeyBlinkOut");

        eyeBlink.SetActive(false);

        Invoke("EyeBlinkIn", 1.5f);
    }

    public void OxygenFadeIn()
    {
        CancelInvoke("OxygenFadeIn");

        oxygen.GetComponent<Image>().CrossFadeAlpha(1, 0.5f, true);

        Invoke("OxygenFadeOut", 1.0f);
    }

    public void OxygenFadeOut()
    {
        // Fades to 0 over 0.5 s and back to 1 a second later, pulsing every 2 s.
        CancelInvoke("OxygenFadeOut");

        oxygen.GetComponent<Image>().CrossFadeAlpha(0, 0.5f, true);

        Invoke("OxygenFadeIn", 1.0f);
    }

    public void OnPlayButtonPress()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button2);
        Debug.Log("Button Play is pressed !!!");

        MenuManager.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
    }

    public void OnRestoreButtonPress()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button2);
        IAPPlugin.RestorePurchases();
        Debug.Log("Button Restore is pressed !!!");

    }


    public void OnFullUpgradePress()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button2);
        IAPPlugin.BuyProduct("com.cosmetic.removeads");
        Debug.Log("Button Upgrade is pressed !!!");
    }

    public void OnFullUpgradeAndAds()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button2);
        IAPPlugin.BuyProduct("com.cosmetic.fullupgrade");
        Debug.Log("Button Upgrade is pressed !!!");
    }
    public override void OnBackBtnPress()
    {
        //Nothing to handle
    }
}
