/*
 * Runs a serving round in which three customers keep arriving, each showing a random order and
 * counting down from 5, and a customer whose order was not hit by the end costs one of three
 * lives. The PlayerPrefs key MiniGameTwoCounter picks the variant: 0 needs 15 served customers at
 * 1.2 s per countdown step, and 1 needs 20 at 0.8 s. OnContinueButtonPress starts the three loops
 * of RandomCharacterXAppear, then CharacterXVisit, then RandomCharacterXAppear again. They share
 * timeStuff and the GameManager counters peopleCounter and lifeCounterTwo. The win is checked both
 * in Update and before each new customer appears, and it advances MiniGameTwoCounter and unlocks a
 * level flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameTwo : BaseMenu
{
    public GameObject characterOne;
    public GameObject characterTwo;
    public GameObject characterThree;

    /// <summary>
    /// Customer looks chosen with Random.Range(0, 3), so at least three sprites are needed.
    /// </summary>
    public Sprite[] characterSprite;
    /// <summary>
    /// Order images chosen with Random.Range(0, 9), so at least nine sprites are needed; index n
    /// gives the order the itemName n + 1.
    /// </summary>
    public Sprite[] characterOrder;
    private int rand, temp;

    public GameObject lifeOne;
    public GameObject lifeTwo;
    public GameObject lifeThree;

    public GameObject failedPopUp;
    public GameObject winPopUp;
    public GameObject RewardedVideoPanel;

    /// <summary>
    /// Seconds per countdown step; each visit waits six steps, so a customer stays 7.2 s at 1.2 and
    /// 4.8 s at 0.8.
    /// </summary>
    public float timeStuff;
    public Text txt;

    void Start ()
    {
        if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
            GA_Analytics.LogScreen("Level2UnlockGame");
        else
            GA_Analytics.LogScreen("Level4UnlockGame");
        
        Singleton<SoundManager>.Instance.StopBgSound();
        Singleton<SoundManager>.Instance.PlayBackGround((int)SoundManager.BgSound.GamePlay);
        // Served customers count up from 0 toward the target, and lives count down from 3; both
        // are kept on the shared GameManager.
        Singleton<GameManager>.Instance.peopleCounter = 0;
        Singleton<GameManager>.Instance.lifeCounterTwo = 3;

        // For any MiniGameTwoCounter value other than 0 or 1, neither branch runs, and txt and
        // timeStuff keep the values set on the component.
        if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
        {
            // The label shows the number of customers to serve in this variant.
            txt.text = 15.ToString();
            timeStuff = 1.2f;
        }

        if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
        {
            txt.text = 20.ToString();
            timeStuff = 0.8f;
        }
    }

    void Update()
    {
        // On a win, every pending Invoke is cancelled before OnCongratulationPopAppear is
        // scheduled, so the new call is not cancelled along with the rest.
        if (Singleton<GameManager>.Instance.peopleCounter == 15 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            // Moving the counter past the target keeps this check and the ones in the Appear
            // methods from firing again on later frames.
            Singleton<GameManager>.Instance.peopleCounter = 16;
        }

        if (Singleton<GameManager>.Instance.peopleCounter == 20 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 21;
        }
    }
    
    /// <summary>
    /// Starts the three customer loops with staggered delays, so customer three appears after 0.1
    /// s, one after 1.5 s and two after 2.5 s.
    /// </summary>
    public void OnContinueButtonPress()
    {
        Invoke("RandomCharacterOneAppear", 1.5f);
        Invoke("RandomCharacterTwoAppear", 2.5f);
        Invoke("RandomCharacterThreeAppear", 0.1f);
    }

    //-----------------charaters -------------------------------
    public void RandomCharacterOneAppear()
    {
        // Clears any other pending call for this customer so that only one respawn is scheduled at
        // a time.
        CancelInvoke("RandomCharacterOneAppear");

        int spriteNumber = Random.Range(0, 3);
        // The integer Random.Range excludes its upper bound, so orderNumber is 0 to 8; for
        // example, 4 shows characterOrder[4] and names the order "5".
        int orderNumber = Random.Range(0, 9);

        characterOne.GetComponent<Image>().sprite = characterSprite[spriteNumber];
        characterOne.transform.Find("item").gameObject.GetComponent<Image>().sprite = characterOrder[orderNumber];
        characterOne.transform.Find("item").gameObject.GetComponent<ItemProperty>().itemName = string.Empty + (orderNumber + 1);
        // Resizes the item image to the native size of its newly assigned sprite, since the order
        // sprites may differ in size.
        characterOne.transform.Find("item").gameObject.GetComponent<Image>().SetNativeSize();
        // The countdown restarts at 5; the visit coroutine then lowers it one step at a time.
        characterOne.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 5;
        // ishit is cleared so that a hit from the customer's previous visit does not count for
        // this one.
        characterOne.transform.Find("item").gameObject.GetComponent<ItemProperty>().ishit = false;
        characterOne.transform.Find("item").gameObject.transform.Find("tick").gameObject.SetActive(false);

        // The win is checked again here because a new customer could otherwise start a visit in
        // the frames between the counter reaching its target and Update noticing it.
        if (Singleton<GameManager>.Instance.peopleCounter == 15 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 16;
        }
        else if (Singleton<GameManager>.Instance.peopleCounter == 20 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 21;
        }
        else
        {
            // The visit runs as a coroutine on this component, so StopAllCoroutines on a win or a
            // final loss ends every customer's visit together.
            StartCoroutine(CharacterOneVisit(characterOne));
        }
    }

    /// <summary>
    /// Does the same for customer two as RandomCharacterOneAppear does for customer one.
    /// </summary>
    public void RandomCharacterTwoAppear()
    {
        CancelInvoke("RandomCharacterTwoAppear");

        int spriteNumber = Random.Range(0, 3);
        int orderNumber = Random.Range(0, 9);

        characterTwo.GetComponent<Image>().sprite = characterSprite[spriteNumber];
        characterTwo.transform.Find("item").gameObject.GetComponent<Image>().sprite = characterOrder[orderNumber];
        characterTwo.transform.Find("item").gameObject.GetComponent<ItemProperty>().itemName = string.Empty + (orderNumber + 1);
        characterTwo.transform.Find("item").gameObject.GetComponent<Image>().SetNativeSize();

        characterTwo.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 5;
        characterTwo.transform.Find("item").gameObject.GetComponent<ItemProperty>().ishit = false;
        characterTwo.transform.Find("item").gameObject.transform.Find("tick").gameObject.SetActive(false);

        if (Singleton<GameManager>.Instance.peopleCounter == 15 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 16;
        }
        else if (Singleton<GameManager>.Instance.peopleCounter == 20 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 21;
        }
        else
        {
            StartCoroutine(CharacterTwoVisit(characterTwo));
        }
    }

    /// <summary>
    /// Does the same for customer three as RandomCharacterOneAppear does for customer one.
    /// </summary>
    public void RandomCharacterThreeAppear()
    {
        CancelInvoke("RandomCharacterThreeAppear");

        int spriteNumber = Random.Range(0, 3);
        int orderNumber = Random.Range(0, 9);

        characterThree.GetComponent<Image>().sprite = characterSprite[spriteNumber];
        characterThree.transform.Find("item").gameObject.GetComponent<Image>().sprite = characterOrder[orderNumber];
        characterThree.transform.Find("item").gameObject.GetComponent<ItemProperty>().itemName = string.Empty + (orderNumber + 1);
        characterThree.transform.Find("item").gameObject.GetComponent<Image>().SetNativeSize();

        characterThree.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 5;
        characterThree.transform.Find("item").gameObject.GetComponent<ItemProperty>().ishit = false;
        characterThree.transform.Find("item").gameObject.transform.Find("tick").gameObject.SetActive(false);

        if (Singleton<GameManager>.Instance.peopleCounter == 15 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 16;
        }
        else if (Singleton<GameManager>.Instance.peopleCounter == 20 && PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
        {
            winPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                ConsoliAds.Instance.ShowInterstitial(1);
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
            CancelInvoke();
            StopAllCoroutines();
            Invoke("OnCongratulationPopAppear", 3.0f);
            Singleton<GameManager>.Instance.peopleCounter = 21;
        }
        else
        {
            StartCoroutine(CharacterThreeVisit(characterThree));
        }
    }

    /// <summary>
    /// Slides customer one in, counts its label down from 4 to 0 at timeStuff intervals, and then
    /// waits one more step before judging the order. A missed order takes a life.
    /// </summary>
    IEnumerator CharacterOneVisit(GameObject character)
    {
        character.GetComponent<TweenPosition>().PlayForward();
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.characterAppear);
        // The label already shows 5 from RandomCharacterOneAppear, so six waits cover the counts
        // 5, 4, 3, 2, 1 and 0.
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 4;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 3;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 2;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 1;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 0;
        yield return new WaitForSeconds(timeStuff);

        // ishit is only read here, after the last wait, so a hit at any time during the visit
        // saves the life.
        if (!character.transform.Find("item").GetComponent<ItemProperty>().ishit)
        {
            Singleton<GameManager>.Instance.lifeCounterTwo--;

            // Lives count down from 3, so the first miss (2) hides lifeOne, the second (1) hides
            // lifeTwo, and the third (0) hides lifeThree and ends the round.
            if (Singleton<GameManager>.Instance.lifeCounterTwo == 2)
                lifeOne.SetActive(false);

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 1)
                lifeTwo.SetActive(false);

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 0)
            {
                lifeThree.SetActive(false);
                // StopAllCoroutines also stops the other two customers' countdowns and CancelInvoke
                // their pending visits, so no further lives are lost after the last one.
                StopAllCoroutines();
                CancelInvoke();
                // A loaded rewarded video is offered in place of the fail popup, and the analytics
                // screen name follows the variant: Level2 for counter 0, Level4 otherwise.
                if (RewardedVideoManger.instance.IsLoaded())
                {
                    RewardedVideoPanel.SetActive(true);
                    if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
                        GA_Analytics.LogEvent("Level2UnlockGame", "RewardAdOffer", 0);
                    else
                        GA_Analytics.LogEvent("Level4UnlockGame", "RewardAdOffer", 0);
                }
                else
                {
                    failedPopUp.SetActive(true);
                    if (PlayerPrefs.GetInt("RemoveAds") == 0)
                        ConsoliAds.Instance.ShowInterstitial(1);
                    Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelFail);
                }
            }
        }

        // This still runs after the last life is lost: the customer leaves, and the next one is
        // scheduled only while lives remain.
        character.GetComponent<TweenPosition>().PlayReverse();
        if (Singleton<GameManager>.Instance.lifeCounterTwo > 0)
            Invoke("RandomCharacterOneAppear", 1.0f);
    }

    /// <summary>
    /// Handles the player turning down the video offer by showing the same fail popup, interstitial
    /// and sound that run when no video is loaded.
    /// </summary>
    public void OnRewardedNo()
    {
        if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
            GA_Analytics.LogEvent("Level2UnlockGame", "RewardAdOffer_Rejected", 0);
        else
            GA_Analytics.LogEvent("Level4UnlockGame", "RewardAdOffer_Rejected", 0);
        failedPopUp.SetActive(true);
        RewardedVideoPanel.SetActive(false);
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
            ConsoliAds.Instance.ShowInterstitial(1);
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelFail);
    }

    /// <summary>
    /// This is the same visit flow as CharacterOneVisit, but it respawns customer two after 1.3 s
    /// instead of 1.0 s.
    /// </summary>
    IEnumerator CharacterTwoVisit(GameObject character)
    {
        character.GetComponent<TweenPosition>().PlayForward();
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.characterAppear);
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 4;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 3;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 2;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 1;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 0;
        yield return new WaitForSeconds(timeStuff);

        if (!character.transform.Find("item").GetComponent<ItemProperty>().ishit)
        {
            Singleton<GameManager>.Instance.lifeCounterTwo--;

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 2)
                lifeOne.SetActive(false);

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 1)
                lifeTwo.SetActive(false);

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 0)
            {
                lifeThree.SetActive(false);
                StopAllCoroutines();
                CancelInvoke();
                if (RewardedVideoManger.instance.IsLoaded())
                {
                    RewardedVideoPanel.SetActive(true);
                    if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
                        GA_Analytics.LogEvent("Level2UnlockGame", "RewardAdOffer", 0);
                    else
                        GA_Analytics.LogEvent("Level4UnlockGame", "RewardAdOffer", 0);
                }
                else
                {
                    failedPopUp.SetActive(true);
                    if (PlayerPrefs.GetInt("RemoveAds") == 0)
                        ConsoliAds.Instance.ShowInterstitial(1);
                    Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelFail);
                }
            }
        }

        character.GetComponent<TweenPosition>().PlayReverse();
        // A positive life count means the round is still running, so customer two's loop
        // continues.
        if (Singleton<GameManager>.Instance.lifeCounterTwo > 0)
            Invoke("RandomCharacterTwoAppear", 1.3f);
    }

    /// <summary>
    /// This is the same visit flow as CharacterOneVisit, for customer three.
    /// </summary>
    IEnumerator CharacterThreeVisit(GameObject character)
    {
        character.GetComponent<TweenPosition>().PlayForward();
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.characterAppear);
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 4;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 3;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 2;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 1;
        yield return new WaitForSeconds(timeStuff);
        character.transform.Find("label").gameObject.GetComponent<Text>().text = string.Empty + 0;
        yield return new WaitForSeconds(timeStuff);

        if (!character.transform.Find("item").GetComponent<ItemProperty>().ishit)
        {
            Singleton<GameManager>.Instance.lifeCounterTwo--;

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 2)
                lifeOne.SetActive(false);

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 1)
                lifeTwo.SetActive(false);

            if (Singleton<GameManager>.Instance.lifeCounterTwo == 0)
            {
                lifeThree.SetActive(false);
                StopAllCoroutines();
                CancelInvoke();
                if (RewardedVideoManger.instance.IsLoaded())
                {
                    RewardedVideoPanel.SetActive(true);
                    if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
                        GA_Analytics.LogEvent("Level2UnlockGame", "RewardAdOffer", 0);
                    else
                        GA_Analytics.LogEvent("Level4UnlockGame", "RewardAdOffer", 0);
                }
                else
                {
                    failedPopUp.SetActive(true);
                    if (PlayerPrefs.GetInt("RemoveAds") == 0)
                        ConsoliAds.Instance.ShowInterstitial(1);
                    Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelFail);
                }
            }
        }

        character.GetComponent<TweenPosition>().PlayReverse();
        // Customer three respawns after the same 1.0 s delay as customer one.
        if (Singleton<GameManager>.Instance.lifeCounterTwo > 0)
            Invoke("RandomCharacterThreeAppear", 1.0f);
    }

    /// <summary>
    /// Reopens this mini game through the menu manager, and Start then resets the counters and
    /// lives.
    /// </summary>
    public void OnTryAgainButtonClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button1);
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.MiniGameTwo);
    }

    /// <summary>
    /// Records the win by raising MiniGameTwoCounter and setting the matching level flag, then
    /// returns to level selection.
    /// </summary>
    public void OnCongratulationPopAppear()
    {
        // Cancelling any other pending call of this method keeps a second scheduled call from
        // raising the counter again.
        CancelInvoke("OnCongratulationPopAppear");

        // The counter is read back after the increment, so a first win gives 1 and sets
        // levelTwoSurgery, and a second win gives 2 and sets levelFourSurgery.
        PlayerPrefs.SetInt("MiniGameTwoCounter", PlayerPrefs.GetInt("MiniGameTwoCounter") + 1);

        PlayerPrefs.Save();

        if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
        {
            PlayerPrefs.SetInt("levelTwoSurgery", 1);
        }

        // At any value above 2, neither flag is set, though the counter still goes up.
        if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 2)
        {
            PlayerPrefs.SetInt("levelFourSurgery", 1);
        }

        PlayerPrefs.Save();

        // Pops back down the menu stack to level selection rather than pushing a new menu as
        // MiniGameOne does.
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }

    public void miniGameVideo()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        // The value 10 here is set on UpgradedTools before the video is shown, and
        // RewardedVideoManger.CompleteReward reads it when the video completes.
        UpgradedTools.Instance.watchVideoCounter = 10;
        // The video is shown only if one is already available when this runs, right after the load
        // request; otherwise the noRewardedAvailableMiniGame panel is shown.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            RewardedVideoManger.instance.Show();
        }
        else
        {
            ExitScript._instance.noRewardedAvailableMiniGame.SetActive(true);
        }
        
    }

    /// <summary>
    /// Plays the button sound and starts the same purchase request as the unlock button in
    /// MiniGameOne.
    /// </summary>
    public void OnLevelUnlockInappPurchesed()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button2);
        IAPPlugin.BuyProduct("com.cosmetic.unlocklevels");
        Debug.Log("Button Upgrade is pressed !!!");
    }
}
