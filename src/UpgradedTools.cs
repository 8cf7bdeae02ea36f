/*
 * Holds the static Instance, set in Awake so the last one to wake wins. It also holds
 * watchVideoCounter, which UiHandler's video buttons write, and inspector-assigned tool sprites.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class UpgradedTools : MonoBehaviour
{
    public static UpgradedTools Instance;
    public int watchVideoCounter;
    public Sprite iodine;
    public Sprite iodineSlanted;
    public Sprite cutter;
    public Sprite scissor;
    public Sprite clipper1;
    public Sprite clipper2;
    public Sprite clip;
    public Sprite needle;
    public Sprite boneCutter1;
    public Sprite boneCutter2;
    public Sprite lazer;
    public Sprite glueGun;
    public Sprite trimmer;
    public Sprite machine;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        
    }
}
