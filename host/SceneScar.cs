// The scar surgery: the two pimples with ScarSurgeryHit, the injection, laser and machine spots with
// ScarHit, the overlays, the seven scars, the plasters, the pointers, the tray with its tools (the
// upgraded copies first, each under its lock), the report, the timer and the panels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The hit scripts are wired last, once both pimples, all seven ScarHit spots and every tray
    /// tool exist.
    /// </summary>
    static partial void AddScarSurgery()
    {
        ScarSurgery scar = Menu<ScarSurgery>(GameManager.GameState.ScarSurgeryScene);
        GameObject g = scar.gameObject;
        timeManager.scar = g;
        scar.eyeBlink = Img("EyeBlink", g).gameObject;

        // ScarSpot returns the spot and writes its hidden pointer child straight into scar's field
        // through out. For ScarSurgeryHit that child is named PointerHand.
        scar.pimpleOne = ScarSpot<ScarSurgeryHit>("1", g, out scar.pointerHandOne);
        scar.pimpleTwo = ScarSpot<ScarSurgeryHit>("2", g, out scar.pointerHnadTwo);
        scar.pimpleSpillOne = Img("PimpleSpillOne", g).gameObject;
        scar.pimpleSpillTwo = Img("PimpleSpillTwo", g).gameObject;
        scar.tubeOne = Img("TubeOne", g).gameObject;
        scar.tubeTwo = Img("TubeTwo", g).gameObject;
        scar.plasterOne = Obj("PlasterOne", g);
        scar.plasterTwo = Obj("PlasterTwo", g);
        // Both plasters start at scale zero. Their tween's to is one, and its from keeps the
        // default.
        foreach (GameObject plaster in new[] { scar.plasterOne, scar.plasterTwo })
        {
            plaster.transform.localScale = Vector3.zero;
            TweenScale grow = plaster.AddComponent<TweenScale>();
            grow.to = Vector3.one;
            grow.enabled = false;
        }
        scar.scarOnFace = new GameObject[7];
        // Scar1 to Scar7 fill indices 0 to 6.
        for (int i = 0; i < 7; i++) scar.scarOnFace[i] = Img("Scar" + (i + 1), g).gameObject;
        // The spots are held in a local array only so that each ScarHit can be given the machine
        // pair below. Each spot's pointer is a child named injectionpointer.
        GameObject[] spots =
        {
            ScarSpot<ScarHit>("one", g, out scar.injectionPointerOne),
            ScarSpot<ScarHit>("two", g, out scar.injectionPointerTwo),
            ScarSpot<ScarHit>("three", g, out scar.injectionPointerThree),
            ScarSpot<ScarHit>("5", g, out scar.laserPointer),
            ScarSpot<ScarHit>("hitOne", g, out scar.machinePointerOne),
            ScarSpot<ScarHit>("hitTwo", g, out scar.machinePointerTwo),
            ScarSpot<ScarHit>("hitThree", g, out scar.machinePointerThree)
        };

        // The upgraded copy of a tool comes first, so a drop takes it once it is unlocked.
        scar.tray = Obj("Tray", g);
        scar.tray.AddComponent<TweenPosition>().enabled = false;
        // Three slots: 0 goes to iodine2, 1 to scissor2 and 2 to machine2.
        scar.locks = new GameObject[3];
        // Passing locks makes ScarTool disable the collider and add a Lock child. The two iodine
        // bottles are the only tools made active.
        scar.iodine2 = ScarTool("1_Iodine", scar.tray, upgradedTools.iodine, true, 3, 1, scar.locks, 0);
        scar.iodineBackToState2 = upgradedTools.iodine;
        scar.iodineSpillOne2 = ScarSpill("SpillOne", scar.iodine2);
        scar.iodineSpillTwo2 = ScarSpill("SpillTwo", scar.iodine2);
        scar.iodine = ScarTool("1_Iodine", scar.tray, Spr("1-iodine"), true, 3, 1);
        // This is read back from the Image that ScarTool just set, so it is the sprite passed in,
        // 1-iodine.
        scar.iodineBackToState = scar.iodine.GetComponent<Image>().sprite;
        scar.iodineSpillOne = ScarSpill("SpillOne", scar.iodine);
        scar.iodineSpillTwo = ScarSpill("SpillTwo", scar.iodine);
        scar.scissor2 = ScarTool("2_Scissor", scar.tray, upgradedTools.scissor, false, 3, 1, scar.locks, 1);
        scar.scissor = ScarTool("2_Scissor", scar.tray, Spr("2-scissor"), false, 3, 1);
        // The tube, plaster, injection and laser have no upgraded copy. The plaster and laser get
        // no Image from ScarTool because their sprite is null.
        scar.tube = ScarTool("3_Tube", scar.tray, Spr("3-tube"), false, 3, 0);
        scar.tubeSprite = scar.tube.GetComponent<Image>().sprite;
        // The tube's spill is made inline with a single scale tween, unlike ScarSpill's three.
        Obj("spill", scar.tube, false).AddComponent<TweenScale>().enabled = false;
        scar.plaster = ScarTool("4_Plaster", scar.tray, null, false, 1, 0);
        scar.injection = ScarTool("5_Injection", scar.tray, Spr("5-injection-1"), false, 4, 1);
        SpriteAnimation shot = scar.injection.AddComponent<SpriteAnimation>();
        shot.frames = new[] { Spr("5-injection-1"), Spr("5-injection-2"), Spr("5-injection-3") };
        shot.loop = false;
        shot.enabled = false;
        scar.laserTool = ScarTool("6_Laser", scar.tray, null, false, 2, 0);
        scar.laserTool.AddComponent<Animator>();
        Obj("laser", scar.laserTool);
        scar.machine2 = ScarTool("7_machine", scar.tray, upgradedTools.machine, false, 4, 2, scar.locks, 2);
        // Each machine, plain or upgraded, has its own ImageOne child with two scale tweens.
        scar.imageOne2 = ScarImage(scar.machine2);
        scar.machine = ScarTool("7_machine", scar.tray, Spr("3-machine-ontray"), false, 4, 2);
        scar.imageOne = ScarImage(scar.machine);

        // Both pimples receive the same state-2 sprites and the same plaster, pointer and tool
        // references.
        foreach (ScarSurgeryHit hit in new[] { scar.pimpleOne.GetComponent<ScarSurgeryHit>(), scar.pimpleTwo.GetComponent<ScarSurgeryHit>() })
        {
            hit.iodineSprite = Spr("1-iodine-state-2");
            hit.tubeSprite = Spr("3-tube-state-2");
            hit.plasterOne = scar.plasterOne;
            hit.plasterTwo = scar.plasterTwo;
            hit.pointerHandOne = scar.pointerHandOne;
            hit.pointerHnadTwo = scar.pointerHnadTwo;
            hit.iodine = scar.iodine;
            hit.iodine2 = scar.iodine2;
            hit.scissor = scar.scissor;
            hit.scissor2 = scar.scissor2;
        }
        // Each of the seven ScarHit spots is given both the plain and the upgraded machine.
        foreach (GameObject spot in spots)
        {
            spot.GetComponent<ScarHit>().machine = scar.machine;
            spot.GetComponent<ScarHit>().machine2 = scar.machine2;
        }

        scar.report = Obj("Report", g, false);
        scar.backButton = Obj("BackButton", g);
        scar.objectivePanel = Obj("ObjectivePanel", g, false);
        scar.timeHolder = timeManager.timerScar;
        scar.activityText = Txt("ActivityText", scar.timeHolder);

        SurgeryPanels(g);
    }

    /// <summary>A spot that takes a tool: its collider, its hit script and its pointer.</summary>
    static GameObject ScarSpot<T>(string name, GameObject parent, out GameObject pointer) where T : MonoBehaviour
    {
        GameObject spot = Obj(name, parent);
        spot.AddComponent<BoxCollider2D>();
        spot.AddComponent<T>();
        // The pointer's name depends on T: injectionpointer for ScarHit, PointerHand for any other
        // type such as ScarSurgeryHit.
        pointer = Obj(typeof(T) == typeof(ScarHit) ? "injectionpointer" : "PointerHand", spot, false);
        return spot;
    }

    /// <summary>A draggable tool: image, collider, controller, drag and its tweens; an upgraded copy
    /// starts locked, with its collider off under its lock.</summary>
    static GameObject ScarTool(string name, GameObject parent, Sprite sprite, bool active, int positions, int rotations,
        GameObject[] locks = null, int lockIndex = 0)
    {
        GameObject tool = Obj(name, parent, active);
        if (sprite != null) tool.AddComponent<Image>().sprite = sprite;
        // The collider is enabled only when locks is null, so a plain tool can be hit at once and
        // an upgraded copy cannot.
        tool.AddComponent<BoxCollider2D>().enabled = locks == null;
        tool.AddComponent<ToolController>();
        tool.AddComponent<UIDragObject>();
        for (int i = 0; i < positions; i++) tool.AddComponent<TweenPosition>().enabled = false;
        for (int i = 0; i < rotations; i++) tool.AddComponent<TweenRotation>().enabled = false;
        // locks needs a slot at lockIndex, and the Lock object is made under the tool itself.
        if (locks != null) locks[lockIndex] = Obj("Lock", tool);
        return tool;
    }

    /// <summary>An iodine spill: shown, run and wound back by its three scale tweens.</summary>
    static GameObject ScarSpill(string name, GameObject iodine)
    {
        GameObject spill = Obj(name, iodine, false);
        for (int i = 0; i < 3; i++) spill.AddComponent<TweenScale>().enabled = false;
        return spill;
    }

    /// <summary>The machine's image, scaled by its two tweens.</summary>
    static GameObject ScarImage(GameObject machine)
    {
        GameObject image = Obj("ImageOne", machine);
        for (int i = 0; i < 2; i++) image.AddComponent<TweenScale>().enabled = false;
        return image;
    }
}
