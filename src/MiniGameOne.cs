/*
 * Runs a timed sorting round in which items drop in a fixed, scripted order and the round ends in
 * a win once every scripted item has appeared, or in a loss once three lives are gone.
 * RandomItemAppear walks five wave arrays in turn through the cursors i to m. Each turn it spawns
 * one pooled item through SpawnItem and schedules itself again one second later. Update watches
 * the shared GameManager.lifeCounter each frame to hide life icons and, on the third loss, stops
 * the spawn chain and offers a rewarded video or the fail popup.
 */
using UnityEngine;

public class MiniGameOne : BaseMenu
{
    public GameObject itemOne;
    public GameObject itemTwo;
    public GameObject itemThree;
    public GameObject itemFour;
    public GameObject randomItemAppear;

    public GameObject boxOneFront;
    public GameObject boxOneBack;
    public GameObject boxTwoFront;
    public GameObject boxTwoBack;
    public GameObject boxThreeFront;
    public GameObject boxThreeBack;
    public GameObject boxFourFront;
    public GameObject boxFourBack;

    /// <summary>
    /// Each entry picks which of itemOne to itemFour to spawn (0 to 3); the waves are played back
    /// to back, 10 + 10 + 10 + 10 + 4 = 44 items in all.
    /// </summary>
    private int[] firstWave = new int[] { 2, 3, 3, 2, 1, 0, 1, 0, 2, 3 };
    private int[] secondWave = new int[] { 1, 0, 2, 3, 1, 0, 0, 1, 3, 2 };
    private int[] ThirdWave = new int[] { 1, 1, 0, 0, 3, 3, 2, 2, 0, 1 };
    private int[] forthWave = new int[] { 2, 2, 1, 3, 0, 3, 0, 2, 1, 3 };
    private int[] fifthWave = new int[] { 1, 3, 2, 0 };
    private int rand;
    /// <summary>
    /// Read cursors into firstWave to fifthWave; a wave is only read once every earlier cursor has
    /// reached its wave's length, so they advance strictly one after another.
    /// </summary>
    private int i, j, k, l, m;

    public GameObject lifeOne;
    public GameObject lifeTwo;
    public GameObject lifeThree;

    public GameObject despawnerCollider;
    public GameObject winPopUp;
    public GameObject failedPopUp;
    public GameObject RewardedVideoPanel;

    public GameObject despawner;

	void Start ()
    {
        GA_Analytics.LogScreen("Level3UnlockGame");
        Singleton<SoundManager>.Instance.StopBgSound();
        Singleton<SoundManager>.Instance.PlayBackGround((int)SoundManager.BgSound.GamePlay);

        // The counters and lives live on the shared GameManager, so they are reset here for each
        // new round.
        Singleton<GameManager>.Instance.counterOne = 0;
        Singleton<GameManager>.Instance.counterTwo = 0;
        Singleton<GameManager>.Instance.counterThree = 0;
        Singleton<GameManager>.Instance.counterFour = 0;
        Singleton<GameManager>.Instance.lifeCounter = 0;

        // Only boxes one and two start hidden; RandomItemAppear shows them again after the fourth
        // item has spawned.
        boxOneFront.SetActive(false);
        boxOneBack.SetActive(false);
        boxTwoFront.SetActive(false);
        boxTwoBack.SetActive(false);
    }

    /// <summary>
    /// Life icons are only ever hidden here, so at a count of 2 lifeOne stays hidden from the
    /// earlier frame while lifeTwo is hidden too.
    /// </summary>
    void Update ()
    {
        if (Singleton<GameManager>.Instance.lifeCounter == 1)
            lifeOne.SetActive(false);

        if (Singleton<GameManager>.Instance.lifeCounter == 2)
            lifeTwo.SetActive(false);

        if(Singleton<GameManager>.Instance.lifeCounter == 3)
        {
            lifeThree.SetActive(false);
            CancelInvoke("RandomItemAppear");
            // Resetting to 0 makes this game-over block run on one frame only; without it the
            // popup, ad and sound would repeat every frame.
            Singleton<GameManager>.Instance.lifeCounter = 0;

            Debug.Log("Game Over loser ...");

            despawner.SetActive(false);
            // A loaded rewarded video is offered first; the fail popup, interstitial and fail
            // sound come now only when none is loaded, or later through OnRewardedNo.
            if(RewardedVideoManger.instance.IsLoaded())
            {
                RewardedVideoPanel.SetActive(true);
                GA_Analytics.LogEvent("Level3UnlockGame", "RewardAdOffer", 0);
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

    /// <summary>
    /// Handles the player turning down the rewarded video offer by falling back to the same fail
    /// flow Update uses when no video is loaded.
    /// </summary>
    public void OnRewardedNo()
    {
        GA_Analytics.LogEvent("Level3UnlockGame", "RewardAdOffer_Rejected", 0);
        failedPopUp.SetActive(true);
        RewardedVideoPanel.SetActive(false);
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
            ConsoliAds.Instance.ShowInterstitial(1);
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelFail);
    }

	public void SpawnItem(GameObject item)
	{
        // The spawn position and rotation passed here are overwritten just below, once the item
        // has been reparented.
        GameObject spawnedItem = SimplePool.Spawn(item, item.transform.localPosition, item.transform.localRotation);

        spawnedItem.transform.parent = randomItemAppear.transform;
        // Sets the local position after reparenting, so the item starts 1.37 units below the
        // centre of randomItemAppear at 80% scale.
        spawnedItem.transform.localPosition = new Vector3(0, -1.37f, 0);
        spawnedItem.transform.localScale = Vector3.one * 0.8f;
        // A pooled object may still hold a finished tween, so it is rewound before the collider
        // and drag are re-enabled and the tween is played again.
        spawnedItem.GetComponents<TweenPosition>()[0].ResetToBeginning();
        spawnedItem.GetComponent<BoxCollider2D>().enabled = true;
        spawnedItem.GetComponent<UIDragObject>().enabled = true;
        spawnedItem.GetComponents<TweenPosition>()[0].PlayForward();
	}

	public void RandomItemAppear()
	{
        // Clears any pending call so that only one spawn chain runs, even if this is called while
        // another is already scheduled.
        CancelInvoke("RandomItemAppear");
        if (i < 10)
		{
			rand = firstWave[i];
			i++;

            // i is already incremented here, so this fires right after the fourth item of the
            // first wave has been chosen.
            if(i == 4)
            {
                boxOneFront.SetActive(true);
                boxOneBack.SetActive(true);
                boxTwoFront.SetActive(true);
                boxTwoBack.SetActive(true);
            }
		}

		else if (i == 10 && j < 10)
		{
			rand = secondWave[j];
			j++;
		}

		else if (i == 10 && j == 10 && k < 10)
		{
			rand = ThirdWave[k];
			k++;
		}

		else if (i == 10 && j == 10 && k == 10 && l < 10)
		{
			rand = forthWave[l];
			l++;
		}

		else if (i == 10 && j == 10 && k == 10 && l == 10 && m < 4)
		{
			rand = fifthWave[m];
			m++;
		}

		else
		{
            // Reached once all 44 scripted entries are used; 4 is not a valid item index and
            // selects the win case below.
            CancelInvoke("RandomItemAppear");
			rand = 4;
		}

		// For example, the first call reads firstWave[0] = 2 and spawns itemThree, then calls this
		// method again after 1.0 s.
		switch (rand)
		{
			case 0:
                SpawnItem(itemOne);
                Invoke ("RandomItemAppear", 1.0f);
				break;

			case 1:
                SpawnItem (itemTwo);
                Invoke ("RandomItemAppear", 1.0f);
				break;

			case 2:
                SpawnItem (itemThree);
                Invoke ("RandomItemAppear", 1.0f);
				break;

			case 3:
                SpawnItem (itemFour);
                Invoke ("RandomItemAppear", 1.0f);
				break;

			// The win case schedules no further spawn, so the chain stops here.
			case 4:
                CancelInvoke("RandomItemAppear");
                despawnerCollider.SetActive(false);
                Debug.Log("all item finish");
                Debug.Log("You win fella");
                if (PlayerPrefs.GetInt("RemoveAds") == 0)
                    ConsoliAds.Instance.ShowInterstitial(1);
                winPopUp.SetActive(true);
                Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.levelComplete);
                // The 2 s delay leaves the win popup and sound on screen before
                // OnCongratulationPopAppear leaves for level selection.
                Invoke("OnCongratulationPopAppear", 2.0f);
                break;

			default:
				break;
		}
	}


    //------------------------- buttons appear !!-----------------------------
    public void OnTryAgainButtonClick()
    {
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.MiniGameOne);
    }

    /// <summary>
    /// Stores the levelThreeSurgery flag in PlayerPrefs and saves it, after pushing the level
    /// selection menu.
    /// </summary>
    public void OnCongratulationPopAppear()
    {
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
        PlayerPrefs.SetInt("levelThreeSurgery", 1);
        PlayerPrefs.Save();
    }

    public void miniGameVideo()
    {
        Debug.Log("MINI 1");
        ConsoliAds.Instance.LoadRewarded(0);
        Debug.Log("MINI 2");
        // The value 10 here is set on UpgradedTools before the video is shown, and
        // RewardedVideoManger.CompleteReward reads it when the video completes.
        UpgradedTools.Instance.watchVideoCounter = 10;
        Debug.Log("MINI 3");
        // LoadRewarded is requested just above, but the show happens only if a video is already
        // available at this moment; otherwise the noRewardedAvailableMiniGame panel is shown.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            Debug.Log("MINI 4");
            RewardedVideoManger.instance.Show();
        }
        else
        {
            Debug.Log("MINI 5");
            ExitScript._instance.noRewardedAvailableMiniGame.SetActive(true);
            Debug.Log("MINI 6");
        }
        
    }

    /// <summary>
    /// Plays the button sound and starts a purchase of the product id given here through IAPPlugin.
    /// </summary>
    public void OnLevelUnlockInappPurchesed()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button2);
        IAPPlugin.BuyProduct("com.cosmetic.unlocklevels");
        Debug.Log("Button Upgrade is pressed !!!");
    }
}
