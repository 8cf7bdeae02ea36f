/*
 * Holds inspector references to the watch-video buttons and panels for the booster, upgrade, head
 * and scar offers, a no-reward panel, an in-app button, and the booster objects and buttons for
 * each surgery. Other code reaches them through the static _instance, which Awake sets. Start and
 * Update are empty, so it does nothing by itself.
 */
using UnityEngine;

public class watchVideoButtonHolder : MonoBehaviour
{
    public GameObject watchVideoBoosterButton;
    public GameObject watchVideoBoosterPanel;
    public GameObject watchVideoUpgradeButton;
    public GameObject watchVideoUpgradePanel;
    public GameObject watchVideoHeadUpgradeButton;
    public GameObject watchVideoHeadUpgradePanel;
    public GameObject watchVideoScarUpgradeButton;
    public GameObject watchVideoScarUpgradePanel;
    public GameObject noRewardedPanel;

    public GameObject boosterNose;
    public GameObject boosterHead;
    public GameObject boosterLips;
    public GameObject boosterScar;
    public GameObject inAppButton;
    public GameObject boosterBtnNose;
    public GameObject boosterBtnHead;
    public GameObject boosterBtnLips;
    public GameObject boosterBtnScar;

    public static watchVideoButtonHolder _instance;

    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
