// The lip surgery: the patient's spots with LipsHit, the tray with the marker, the syringe and the
// towel, the lip overlays, the bowl, the sweat, the pointers, the report, the timer and the panels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    static partial void AddLipSurgery()
    {
        LipSurgery lips = Menu<LipSurgery>(GameManager.GameState.LipsSurgery);
        GameObject g = lips.gameObject;
        timeManager.lips = g;
        // LipsSpot copies lips.lipsPointer and lips.headPointer into each LipsHit at the moment it
        // runs, so both pointers must be set here, before the first spot is made.
        lips.lipsPointer = Obj("LipsPointer", g, false);
        lips.headPointer = Obj("HeadPointer", g, false);

        // The character is made through LipsSpot, so it gets a collider and a LipsHit with both
        // pointers, the same as the lip and sweat spots below.
        lips.character = LipsSpot("character", g, lips);
        lips.markerOnFace = Img("MarkerOnFace", g).gameObject;
        // Starts at fillAmount 0, so none of the marker line shows until the fill is raised.
        lips.markerOnFace.GetComponent<Image>().fillAmount = 0f;
        lips.uperLipOne = Img("UperLipOne", g).gameObject;
        lips.uperLipTwo = Img("UperLipTwo", g).gameObject;
        lips.lowerLipOne = Img("LowerLipOne", g).gameObject;
        lips.lowerLipTwo = Img("LowerLipTwo", g).gameObject;
        // The four returned spots are discarded and not assigned to any field of lips.
        foreach (string spot in new[] { "UperOneHit", "UperTwoHit", "lowerOneHit", "lowerTwoHit" })
            LipsSpot(spot, g, lips);
        lips.sweat = Img("Sweat", g).gameObject;
        LipsSpot("sweatingDrop", g, lips);
        lips.characterExpression = Obj("CharacterExpression", g, false);

        lips.tray = Obj("Tray", g);
        lips.tray.AddComponent<TweenPosition>().enabled = false;
        // The marker is the only one of the three tools made active, and the syringe and towel
        // start hidden. It gets 2 position tweens and 1 rotation tween, all disabled.
        lips.marker = LipsTool("1_Marker", lips.tray, true, 2, 1);
        lips.marker.AddComponent<Animator>().enabled = false;
        lips.injection = LipsTool("2_Injection", lips.tray, false, 6, 0);
        // Two SpriteAnimation components go on the one syringe. Index 0 plays full to empty and
        // index 1 plays empty to full. Both are non-looping and start disabled.
        for (int i = 0; i < 2; i++)
        {
            SpriteAnimation syringe = lips.injection.AddComponent<SpriteAnimation>();
            syringe.frames = i == 0 ? new[] { Spr("injection-full"), Spr("injection-empty") } : new[] { Spr("injection-empty"), Spr("injection-full") };
            syringe.loop = false;
            syringe.enabled = false;
        }
        lips.towel = LipsTool("3_Towel", lips.tray, false, 2, 2);
        lips.containerBack = Obj("ContainerBack", lips.tray, false);
        lips.liquid = Img("Liquid", lips.containerBack, "liquid-4").gameObject;
        // The four levels that follow the starting liquid-4 sprite, in falling order: index 0 is
        // liquid-3 and index 3 is liquid-0.
        lips.liquidSprite = new[] { Spr("liquid-3"), Spr("liquid-2"), Spr("liquid-1"), Spr("liquid-0") };
        lips.containerFront = Obj("ContainerFront", lips.tray, false);

        lips.report = Obj("Report", g, false);
        lips.backButton = Obj("BackButton", g);
        lips.objectivePanel = Obj("ObjectivePanel", g, false);
        // The timer holder comes from timeManager, and the ActivityText label is made under that
        // holder rather than under g.
        lips.timeHolder = timeManager.timerLips;
        lips.activityText = Txt("ActivityText", lips.timeHolder);

        SurgeryPanels(g);
    }

    /// <summary>A spot on the patient that takes a tool: its collider and LipsHit with the pointers.</summary>
    static GameObject LipsSpot(string name, GameObject parent, LipSurgery lips)
    {
        GameObject spot = Obj(name, parent);
        spot.AddComponent<BoxCollider2D>();
        LipsHit hit = spot.AddComponent<LipsHit>();
        hit.lipsPointer = lips.lipsPointer;
        hit.headPointer = lips.headPointer;
        return spot;
    }

    /// <summary>A draggable tool: image, collider, controller, drag and its idle tweens.</summary>
    static GameObject LipsTool(string name, GameObject parent, bool active, int positions, int rotations)
    {
        GameObject tool = Img(name, parent, name, active).gameObject;
        tool.AddComponent<BoxCollider2D>();
        tool.AddComponent<ToolController>();
        tool.AddComponent<UIDragObject>();
        for (int i = 0; i < positions; i++) tool.AddComponent<TweenPosition>().enabled = false;
        for (int i = 0; i < rotations; i++) tool.AddComponent<TweenRotation>().enabled = false;
        return tool;
    }
}
