/*
 * Shows a one-time unlock popup for a newly unlocked level. A per-level PopUp flag in PlayerPrefs
 * is set and saved at once, so each popup appears once.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopUpHost : MonoBehaviour {

	public GameObject popUpUnlock;
    public Sprite[] unlockPopUpImage;
	// Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.GetInt("levelTwo") == 1 && PlayerPrefs.GetInt("levelTwoPopUp")==0)
        {
            PlayerPrefs.SetInt("levelTwoPopUp", 1);
            PlayerPrefs.Save();
            popUpUnlock.SetActive(true);
            // The image is found by the child path Popup/imgUnlock, and unlockPopUpImage[0] to [3]
            // match levels two to five.
            popUpUnlock.transform.Find("Popup/imgUnlock").GetComponent<Image>().sprite = unlockPopUpImage[0];
        }
        if (PlayerPrefs.GetInt("levelThree") == 1 && PlayerPrefs.GetInt("levelThreePopUp") == 0)
        {
            PlayerPrefs.SetInt("levelThreePopUp", 1);
            PlayerPrefs.Save();
            popUpUnlock.SetActive(true);
            popUpUnlock.transform.Find("Popup/imgUnlock").GetComponent<Image>().sprite = unlockPopUpImage[1];
        }
        if (PlayerPrefs.GetInt("levelFour") == 1 && PlayerPrefs.GetInt("levelFourPopUp") == 0)
        {
            PlayerPrefs.SetInt("levelFourPopUp", 1);
            PlayerPrefs.Save();
            popUpUnlock.SetActive(true);
            popUpUnlock.transform.Find("Popup/imgUnlock").GetComponent<Image>().sprite = unlockPopUpImage[2];
        }
        // The checks run in order, so when several levels are newly unlocked, each flag is marked
        // but the last matching sprite is the one shown. For example, with levels three and four
        // both new, image [2] is shown.
        if (PlayerPrefs.GetInt("levelFive") == 1 && PlayerPrefs.GetInt("levelFivePopUp") == 0)
        {
            PlayerPrefs.SetInt("levelFivePopUp", 1);
            PlayerPrefs.Save();
            popUpUnlock.SetActive(true);
            popUpUnlock.transform.Find("Popup/imgUnlock").GetComponent<Image>().sprite = unlockPopUpImage[3];
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void PopUpBtnSound()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button1);
    }
}
