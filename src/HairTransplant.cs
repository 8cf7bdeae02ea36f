using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene controller for the hair transplant, the fourth surgery.
/// </summary>
public class HairTransplant : BaseMenu
{
    public GameObject tray;
    public GameObject report;
    public GameObject iodine2;
    public Sprite iodineSprite2;
    public Sprite iodineSpriteDefault2;
    public GameObject scissor2;
    public GameObject cutter2;
    public GameObject needle2;
    public GameObject trimmer;
    public GameObject trimmer2;
    public GameObject[] locks;
    public static HairTransplant _instance;
    public int activtiTime = 120;
    public Text activityText;

    void Awake()
    {
        _instance = this;
    }

    public void ObjectiveDismiss()
    {
        TimeManager._instance.StartTimeCourtine(activtiTime, activityText);
    }
}
