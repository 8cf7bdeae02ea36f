/*
 * Quit-confirmation popup that logs a screen view and plays a click on start. Yes records a
 * failure for the saved current level and returns to level selection. No re-shows the in-app
 * button and, for each active surgery area whose report isn't showing, its timer and booster
 * button, then sets normal game speed and closes only this popup. Both handlers set
 * GameManager.isBack before leaving.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;

public class QuitPopUp : BaseMenu {

    // Use this for initialization
    void Start () {
        GA_Analytics.LogScreen("QuitPopUp");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button1);

    }

    // Update is called once per frame
    void Update () {

    }
    public void OnYesButtonPress()
    {
        watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        // A missing "currentLevel" key is reported as level 0.
        GA_Analytics.GamePlayFail(PlayerPrefs.GetInt("currentLevel", 0));
        Singleton<GameManager>.Instance.isBack = true;
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
    
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        { 
        
        
        }
        // Unwinds the menu stack to the level selection state, while OnNoButtonPress pops only
        // this popup.
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }

    public void OnNoButtonPress()
    {
        watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        // The null check comes before activeInHierarchy; nose, head, lips and scar each follow
        // this same pattern.
        if (TimeManager._instance.nose != null && TimeManager._instance.nose.activeInHierarchy)
        {
            if (!NoseSurgery._instance.report.activeInHierarchy)
            {
                TimeManager._instance.timerNose.SetActive(true);
                watchVideoButtonHolder._instance.boosterBtnNose.SetActive(true);
            }
        }
        if (TimeManager._instance.head != null && TimeManager._instance.head.activeInHierarchy)
        {
            if (!HairTransplant._instance.report.activeInHierarchy)
            {
                TimeManager._instance.timerHead.SetActive(true);
                watchVideoButtonHolder._instance.boosterBtnHead.SetActive(true);
            }
        }
        if (TimeManager._instance.lips != null && TimeManager._instance.lips.activeInHierarchy)
        {
            if (!LipSurgery._instance.report.activeInHierarchy)
            {
                TimeManager._instance.timerLips.SetActive(true);
                watchVideoButtonHolder._instance.boosterBtnLips.SetActive(true);
            }
        }
        if (TimeManager._instance.scar != null && TimeManager._instance.scar.activeInHierarchy)
        {
            if (!ScarSurgery._instance.report.activeInHierarchy)
            {
                TimeManager._instance.timerScar.SetActive(true);
                watchVideoButtonHolder._instance.boosterBtnScar.SetActive(true);
            }
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
        Singleton<GameManager>.Instance.isBack = true;
        // Only the No path resets timeScale to 1.
        Time.timeScale = 1;
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
