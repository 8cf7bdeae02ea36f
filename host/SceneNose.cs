// The nose surgery with its in-level panels, its zoom on the bone and the quit pop-up.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>A tool that can be dragged: its collider, drag, ToolController and tweens, all tweens off.</summary>
    static GameObject NoseTool(string name, GameObject parent, string sprite, int positions, int rotations = 0, int scales = 0, bool active = true)
    {
        // With a sprite name the tool comes from Img. With null it comes from Obj, and the caller
        // adds the image itself, as NosePairTool does.
        GameObject g = sprite != null ? Img(name, parent, sprite, active).gameObject : Obj(name, parent, active);
        g.AddComponent<BoxCollider2D>();
        g.AddComponent<UIDragObject>();
        g.AddComponent<ToolController>();
        for (int i = 0; i < positions; i++) g.AddComponent<TweenPosition>().enabled = false;
        for (int i = 0; i < rotations; i++) g.AddComponent<TweenRotation>().enabled = false;
        for (int i = 0; i < scales; i++) g.AddComponent<TweenScale>().enabled = false;
        return g;
    }

    /// <summary>One of a pair of tools (the plain one or its upgraded copy), which lock each other once used.</summary>
    static GameObject NosePairTool(string name, GameObject tray, Sprite sprite, int positions, int rotations = 0, int scales = 0)
    {
        // The null sprite makes NoseTool build a plain object with active false, so every pair
        // tool starts hidden. The Image with the given Sprite is added on the next line.
        GameObject g = NoseTool(name, tray, null, positions, rotations, scales, false);
        g.AddComponent<Image>().sprite = sprite;
        g.AddComponent<EventTrigger>();
        return g;
    }

    /// <summary>An upgraded copy: locked (collider off) under its lock and the lock's watch-video button.</summary>
    static GameObject NoseUpgraded(NoseSurgery nose, int lockIndex, GameObject copy)
    {
        // With its collider off, the copy takes no 2D physics hits until something enables the
        // collider again.
        copy.GetComponent<BoxCollider2D>().enabled = false;
        // lockIndex must be below the length of both arrays. AddNoseSurgery sizes both to 5 before
        // any call, so the valid indices are 0 to 4.
        nose.locks[lockIndex] = Obj("Lock", copy);
        nose.locksButton[lockIndex] = Obj("LockButton", copy);
        return copy;
    }

    static GameObject NoseSpill(string name, GameObject parent)
    {
        GameObject g = Img(name, parent).gameObject;
        for (int i = 0; i < 3; i++) g.AddComponent<TweenScale>().enabled = false;
        return g;
    }

    static partial void AddNoseSurgery()
    {
        NoseSurgery nose = Menu<NoseSurgery>(GameManager.GameState.NoseSurgery);
        GameObject g = nose.gameObject;
        timeManager.nose = g;
        // The five slots are filled by the NoseUpgraded calls below: 0 iodine, 1 scissor, 2
        // cutter, 3 second clipper, 4 needle.
        nose.locks = new GameObject[5];
        nose.locksButton = new GameObject[5];
        nose.oxygen = Img("Oxygen", g, "oxygen").gameObject;
        nose.eyeBlink = Img("EyeBlink", g, "eye-blink", false).gameObject;
        nose.iodineOnFace = Img("IodineOnFace", g, "iodine-on-face").gameObject;
        nose.markerDots = Img("MarkerDots", g, "marker-dots").gameObject;
        nose.markerDots.AddComponent<TweenScale>().enabled = false;
        nose.cut = Img("Cut", g, "cut").gameObject;
        nose.cut.AddComponent<TweenScale>().enabled = false;
        nose.clipperCut = Img("ClipperCut", g, "clipper-cut", false).gameObject;
        nose.zoomClipperCut = Spr("zoom-clipper-cut");
        Image stitches = Img("Stitches", g, "stitches");
        // The stitches start at fillAmount 0 and stay invisible until the fill is raised.
        stitches.fillAmount = 0f;
        nose.stitches = stitches.gameObject;
        nose.noseHit = Obj("noseHit", g);
        nose.noseHit.AddComponent<BoxCollider2D>();
        // hit is kept in a local so that its tool fields can be set further down, once the tray's
        // tools exist.
        OxygenMaskHit hit = nose.noseHit.AddComponent<OxygenMaskHit>();
        // The oxygen mask is built with no sprite, starts inactive and sits under g rather than on
        // the tray.
        nose.oxygenMask = NoseTool("1_OxygenMask", g, null, 2, 0, 0, false);
        nose.pointedHand = Obj("PointedHand", g);

        // The tray slides in and out with each step. The upgraded copy of a tool lies before the plain
        // one, so that a drop by the tools' shared name takes the upgraded copy once it is unlocked.
        nose.tray = Obj("Tray", g);
        nose.tray.AddComponent<TweenPosition>().enabled = false;
        GameObject tray = nose.tray;
        nose.marker = NoseTool("2_Marker", tray, null, 3, 1);
        nose.iodine2 = NosePairTool("3_Iodine", tray, upgradedTools.iodine, 2);
        // The spill is made a child of the upgraded bottle before NoseUpgraded adds the Lock and
        // LockButton under it.
        nose.iodineSpill2 = NoseSpill("IodineSpill", nose.iodine2);
        // The return value is not needed, because nose.iodine2 already holds the same object.
        NoseUpgraded(nose, 0, nose.iodine2);
        nose.iodine = NosePairTool("3_Iodine", tray, Spr("4-iodine"), 2);
        nose.iodineSpill = NoseSpill("IodineSpill", nose.iodine);
        nose.iodineSprite = Spr("4-iodine-slanted");
        nose.iodineRevertSprite = Spr("4-iodine");
        // The upgraded bottle's tilted and upright sprites come from upgradedTools, while the
        // plain bottle uses the 4-iodine sprites.
        nose.iodineSprite2 = upgradedTools.iodineSlanted;
        nose.iodineRevertSprite2 = upgradedTools.iodine;
        nose.scissor2 = NoseUpgraded(nose, 1, NosePairTool("4_Scissor", tray, upgradedTools.scissor, 2, 1));
        nose.scissor = NosePairTool("4_Scissor", tray, Spr("5-scissor"), 2, 1);
        // The injection has no upgraded copy and no lock, and it starts inactive.
        nose.injection = NoseTool("5_Injection", tray, "injection-1", 2, 1, 0, false);
        SpriteAnimation injecting = nose.injection.AddComponent<SpriteAnimation>();
        injecting.frames = new[] { Spr("injection-1"), Spr("injection-2") };
        injecting.enabled = false;
        nose.cutter2 = NoseUpgraded(nose, 2, NosePairTool("6_Cutter", tray, upgradedTools.cutter, 3, 1));
        nose.cutter = NosePairTool("6_Cutter", tray, Spr("7-cutter"), 3, 1);
        // The upgraded first clipper gets no Lock or LockButton. Only its collider is turned off,
        // right here.
        nose.clipperOne2 = NosePairTool("7_ClipperOne", tray, upgradedTools.clipper1, 2, 0, 1);
        nose.clipperOne2.GetComponent<BoxCollider2D>().enabled = false;
        // The clip image is a child of the upgraded first clipper only.
        nose.clipper = Img("Clip", nose.clipperOne2, "clip").gameObject;
        nose.clipperTwo2 = NoseUpgraded(nose, 3, NosePairTool("8_ClipperTwo", tray, upgradedTools.clipper2, 2, 0, 1));
        nose.clipperOne = NosePairTool("7_ClipperOne", tray, Spr("9-1clliper"), 2, 0, 1);
        nose.clipperTwo = NosePairTool("8_ClipperTwo", tray, Spr("9-2clliper"), 2, 0, 1);
        nose.stitchesTool2 = NoseUpgraded(nose, 4, NosePairTool("9_Stitches", tray, upgradedTools.needle, 3, 1));
        nose.stitchesTool = NosePairTool("9_Stitches", tray, Spr("11-needle-onskin"), 3, 1);

        // The hit script gets the plain and upgraded copy of every pair, plus the pointed hand.
        // The oxygen mask, marker and injection are not passed to it.
        hit.pointedHand = nose.pointedHand;
        hit.iodine = nose.iodine;
        hit.iodine2 = nose.iodine2;
        hit.scissor = nose.scissor;
        hit.scissor2 = nose.scissor2;
        hit.cutter = nose.cutter;
        hit.cutter2 = nose.cutter2;
        hit.needle = nose.stitchesTool;
        hit.needle2 = nose.stitchesTool2;
        hit.clipperOne = nose.clipperOne;
        hit.clipperOne2 = nose.clipperOne2;
        hit.clipperTweo = nose.clipperTwo;
        hit.clipperTwo2 = nose.clipperTwo2;

        nose.timeHolder = timeManager.timerNose;
        // ActivityText is made under the nose timer taken from timeManager.
        nose.activityText = Txt("ActivityText", nose.timeHolder);
        nose.ObjectivePanel = Obj("ObjectivePanel", g, false);
        nose.report = Obj("Report", g, false);
        Obj("NextButton", nose.report);
        nose.backButton = Obj("BackButton", g);
        Obj("PauseButton", g);

        SurgeryPanels(g);

        // The zoom scene and the quit pop-up are each built as a separate menu under their own
        // states.
        AddNoseSurgeryZoom();
        QuitPopUp quit = Menu<QuitPopUp>(GameManager.GameState.QuitPopUp);
        Obj("YesButton", quit.gameObject);
        Obj("NoButton", quit.gameObject);
    }

    /// <summary>
    /// The clipper spot's NoseDrillingHit receives the pointer hand before any tray tool exists.
    /// </summary>
    static void AddNoseSurgeryZoom()
    {
        NoseSurgeryZoom zoom = Menu<NoseSurgeryZoom>(GameManager.GameState.NoseSurgeryZoom);
        GameObject g = zoom.gameObject;
        zoom.boneHole = Img("BoneHole", g, "bone-hole").gameObject;
        zoom.glue = Img("BoneGlue", g, "bone-glue").gameObject;
        zoom.pointerHand = Obj("PointerHand", g, false);
        GameObject spot = Obj("clipper", g);
        spot.AddComponent<BoxCollider2D>();
        spot.AddComponent<NoseDrillingHit>().pointerHand = zoom.pointerHand;

        zoom.tray = Obj("Tray", g);
        zoom.tray.AddComponent<TweenPosition>().enabled = false;
        // The bone cutter is the only zoom tool made active, and the glue gun and bone platter
        // start inactive. The cutter's two-frame SpriteAnimation starts disabled and its guts
        // child starts hidden.
        zoom.boneCutter = NoseTool("1_BoneCutter", zoom.tray, "bone-cutter", 3, 1);
        SpriteAnimation drilling = zoom.boneCutter.AddComponent<SpriteAnimation>();
        drilling.frames = new[] { Spr("bone-cutter-1"), Spr("bone-cutter-2") };
        drilling.enabled = false;
        Obj("guts", zoom.boneCutter, false);
        zoom.gluGun = NoseTool("2_GluGun", zoom.tray, null, 2, 0, 0, false);
        zoom.gluGun.AddComponent<Animator>();
        Obj("glue", zoom.gluGun, false);
        zoom.bonePlatter = NoseTool("3_BonePlatter", zoom.tray, null, 1, 1, 0, false);
        // Rewarded is called here without the index argument that the mini games pass.
        Rewarded(g);
    }
}
