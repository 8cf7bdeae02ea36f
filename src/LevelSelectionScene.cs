/*
 * Restores the level map from the unlock flags in PlayerPrefs each time the scene starts. It
 * enables the lock buttons and level colliders, and swaps idle and walking character objects. Walk
 * animations are delayed by one second through Invoke, and the isWalking fields gate them. Every
 * third visit also pushes the rate prompt. The button handlers play a click sound and push the
 * chosen surgery or mini game through MenuManager, or pop back to the start scene.
 */
using UnityEngine;

public class LevelSelectionScene : BaseMenu
{
    public GameObject idelOne;
    public GameObject walkingOne, idelTwo, walkingThree, idelThree, walkingFour, idelFour, walkingFive, idelSix;
    public GameObject levelockOne, levelLockTwo, levelLockThree, levelLockFour;
    public GameObject buttonOne, buttonTwo, buttonThree, buttonFour;
    public bool isWalkingOne, isWalkingThree, isWalkingFour, isWalkingFive;
    public BoxCollider2D buttonLevelOne, buttonLevelTwo, buttonLevelThree, buttonLevelFour;
    public GameObject PopUpGameOne, PopUpGameTwo;
    // Use this for initialization
    void Start()
    {
        watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        SoundManager.Instance.StopBgSound();
        SoundManager.Instance.PlayBackGround((int)SoundManager.BgSound.LevelSelection);
        // Clear every walk flag before the unlock checks, so a delayed Walking call runs only if
        // its branch below sets the flag again.
        isWalkingOne = false;
        isWalkingThree = false;
        isWalkingFour = false;
        isWalkingFive = false;
        // The shared counter grows by one per visit, so the prompt appears on visits 3, 6, 9 and
        // so on; for example, 5 becomes 6 and 6 % 3 == 0.
        GameManager.Instance.globalCounter=GameManager.Instance.globalCounter + 1;
        if (GameManager.Instance.globalCounter % 3 == 0)
        {
            MenuManager.Instance.PushMenu(GameManager.GameState.RateUs);
        }
        // Each branch pairs a level's flag with the next level's flag being 0, so it matches the
        // furthest unlocked level; with levelTwo=1 and levelThree=0, only this branch runs among
        // the first three.
        if (PlayerPrefs.GetInt("levelTwo") == 1 && PlayerPrefs.GetInt("levelThree") == 0)//second niche nae arha
        {
            Debug.Log("levelTwo ...");
            levelLockTwo.GetComponent<SpriteButton>().enabled = true;
            levelLockTwo.GetComponent<TweenScale>().enabled = true;
            // When the level's surgery is also marked done, the lock is removed and the character
            // starts walking toward the next spot one second later.
            if (PlayerPrefs.GetInt("levelTwoSurgery") == 1)//second niche chala
            {
                Debug.Log("levelTwoSurgery ...");
                buttonLevelTwo.enabled = true;
                levelLockTwo.SetActive(false);
                isWalkingOne = true;
                Invoke("WalkingOne", 1.0f);
            }			
        }
        if (PlayerPrefs.GetInt("levelThree") == 1 && PlayerPrefs.GetInt("levelFour") == 0)//third  niche nae arha
        {
            Debug.Log("levelThree ...");
            levelLockTwo.SetActive(false);
            buttonLevelTwo.enabled = true;
            levelLockThree.GetComponent<SpriteButton>().enabled = true;
            levelLockThree.GetComponent<TweenScale>().enabled = true;
            idelOne.SetActive(false);
            idelTwo.SetActive(true);
            if (PlayerPrefs.GetInt("levelThreeSurgery") == 1)//third niche chala
            {
                Debug.Log("levelThreeSurgery ...");
                buttonLevelTwo.enabled = true;
                buttonLevelThree.enabled = true;
                levelLockThree.SetActive(false);
                isWalkingThree = true;
                Invoke("WalkingThree", 1.0f);
            }
        }
        if (PlayerPrefs.GetInt("levelFour") == 1 && PlayerPrefs.GetInt("levelFive") == 0)//forth  niche nae arha
        {
            Debug.Log("levelFour ...");
            levelLockTwo.SetActive(false);
            levelLockThree.SetActive(false);
            buttonLevelOne.enabled = true;
            buttonLevelTwo.enabled = true;
            buttonLevelThree.enabled = true;
            levelLockFour.GetComponent<SpriteButton>().enabled = true;
            levelLockFour.GetComponent<TweenScale>().enabled = true;
            idelOne.SetActive(false);
            idelTwo.SetActive(false);
            idelFour.SetActive(true);
            if (PlayerPrefs.GetInt("levelFourSurgery") == 1)//forth niche chala
            {
                Debug.Log("levelFourSurgery ...");



                buttonLevelOne.enabled = true;
                buttonLevelTwo.enabled = true;
                buttonLevelThree.enabled = true;
                buttonLevelFour.enabled = true;
                levelLockFour.SetActive(false);
                isWalkingFive = true;
                Invoke("WalkingFive", 1.0f);
            }
        }
        // Once level five is unlocked, every lock is hidden and all four level colliders are
        // enabled, with no walk animation.
        if (PlayerPrefs.GetInt("levelFive") == 1)
        {
            Debug.Log("levelFive yo ...");
            levelLockTwo.SetActive(false);
            levelLockThree.SetActive(false);
            levelLockFour.SetActive(false);
            idelOne.SetActive(false);
            idelSix.SetActive(true);
            buttonLevelOne.enabled = true;
            buttonLevelTwo.enabled = true;
            buttonLevelThree.enabled = true;
            buttonLevelFour.enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void WalkingOne()
    {
        // Cancel any other pending call of this method, so that it acts once per scheduling.
        CancelInvoke("WalkingOne");
        // Checked at call time, so the delayed walk does nothing if the flag was cleared during
        // the one second wait.
        if (isWalkingOne) 
        {
            Debug.Log("WalkingOne ...");
            idelOne.SetActive(false);
            walkingOne.SetActive(true);
        }
    }
    public void WalkingThree()
    {
        CancelInvoke("WalkingThree");
        if (isWalkingThree) 
        {
            Debug.Log("WalkingThree ...");
            idelOne.SetActive(false);
            walkingOne.SetActive(false);
            idelTwo.SetActive(false);
            walkingThree.SetActive(true);
        }
    }
    /// <summary>
    /// Unlike the other walk steps, this one has no flag check, so any call switches straight to
    /// the fourth walking object.
    /// </summary>
    public void WalkingFour()
    {
        CancelInvoke("WalkingFour");
        idelOne.SetActive(false);
        walkingOne.SetActive(false);
        idelTwo.SetActive(false);
        walkingThree.SetActive(false);
        idelThree.SetActive(false);
        walkingFour.SetActive(true);
    }
    public void WalkingFive()
    {
        CancelInvoke("WalkingFive");
        if (isWalkingFive)
        {
            idelOne.SetActive(false);
            walkingOne.SetActive(false);
            idelTwo.SetActive(false);
            walkingThree.SetActive(false);
            idelThree.SetActive(false);
            walkingFour.SetActive(false);
            idelFour.SetActive(false);
            walkingFive.SetActive(true);
        }
    }
    public void OnCharacterOnePress()
    {
        // Reset time scale to 1 before opening the level, so that tweens and WaitForSeconds in the
        // pushed menu run at normal speed even if time had been set to 0.
        Time.timeScale = 1;
        Debug.Log("OnCharacterOne Press");
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        // Only the nose level shows its booster button here; the lips level sets its own booster
        // state in its Start.
        watchVideoButtonHolder._instance.boosterBtnNose.SetActive(true);
        MenuManager.Instance.PushMenu(GameManager.GameState.NoseSurgery);
    }
    public void OnCharacterTwoPress()
    {
        Time.timeScale = 1;
        Debug.Log("OnCharacterTwo Press");
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        MenuManager.Instance.PushMenu(GameManager.GameState.LipsSurgery);
    }
    public void OnCharacterThreePress()
    {
        Time.timeScale = 1;
        Debug.Log("OnCharacterThree Press");
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        MenuManager.Instance.PushMenu(GameManager.GameState.ScarSurgeryScene);
    }
    public void OnCharacterFourPress()
    {
        Time.timeScale = 1;
        Debug.Log("OnCharacterFour Press");
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        MenuManager.Instance.PushMenu(GameManager.GameState.HairTransplant);
    }
    public void MiniGameOnePlayed()
    {
        Time.timeScale = 1;
        PopUpGameOne.SetActive(false);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        MenuManager.Instance.PushMenu(GameManager.GameState.MiniGameOne);
    }
    public void MiniGameTwoPlayed()
    {
        Time.timeScale = 1;
        PopUpGameTwo.SetActive(false);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        MenuManager.Instance.PushMenu(GameManager.GameState.MiniGameTwo);
    }
    public void LevelBack()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        // Pops menus until the start scene is on top, rather than pushing a new one.
        MenuManager.Instance.PopMenuToState(GameManager.GameState.StartScene);
    }
    public void PopUpSound()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button1);
    }
}
