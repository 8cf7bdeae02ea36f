// The hair transplant: the head's spots with HairTransplantHit, the tray with a slot for each step's
// tools (the second ones locked), the pointer, the report, the timer's text and the panels; and the
// hair sampling: the strip with its four strands, the cutter, the five samples, the machine's level
// and its gate.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scene
{
    static partial void AddHairTransplant()
    {
        HairTransplant hair = Menu<HairTransplant>(GameManager.GameState.HairTransplant);
        GameObject g = hair.gameObject;
        timeManager.head = g;
        hair.hairPointer = Obj("HairPointer", g);
        hair.tray = Obj("Tray", g);
        hair.tray.AddComponent<TweenPosition>().enabled = false;
        List<GameObject> slots = new List<GameObject>();
        List<GameObject> locks = new List<GameObject>();
        GameObject marker = HairTool("1_Marker", HairSlot("MarkerSlot", hair.tray, slots), "1-marker", true);
        GameObject trimmer2, cutter2, iodine2, scissor2, needle2;
        hair.trimmer = HairPair("2_Trimmer", HairSlot("TrimmerSlot", hair.tray, slots), "1-trimmer", false, locks, out trimmer2);
        GameObject cutter = HairPair("3_Cutter", HairSlot("CutterSlot", hair.tray, slots), "4-cutter", true, locks, out cutter2);
        hair.iodine = HairPair("3_Iodine", HairSlot("IodineSlot", hair.tray, slots), "3-iodine", true, locks, out iodine2);
        GameObject scissor = HairPair("4_Scissor", HairSlot("ScissorSlot", hair.tray, slots), "4-scissor", false, locks, out scissor2);
        hair.plate = HairTool("5_Plate", HairSlot("PlateSlot", hair.tray, slots), "5-plate", false);
        GameObject needle = HairPair("6_needle", HairSlot("NeedleSlot", hair.tray, slots), "needle", false, locks, out needle2);
        GameObject machine = HairTool("7_Machine", HairSlot("MachineSlot", hair.tray, slots), "7-machine", true);
        SpriteAnimation implant = machine.AddComponent<SpriteAnimation>();
        implant.frames = new[] { Spr("7-machine-1"), Spr("7-machine-2") };
        implant.enabled = false;
        HairTool("8_HairMachine", HairSlot("HairMachineSlot", hair.tray, slots), "8-hair-machine", true);
        slots[0].SetActive(true);
        hair.traySlots = slots.ToArray();
        hair.trimmer2 = trimmer2;
        hair.cutter2 = cutter2;
        hair.iodine2 = iodine2;
        hair.scissor2 = scissor2;
        hair.needle2 = needle2;
        // UiHandler.lockUnlockToolsHeadSurgery's order: iodine, scissor, cutter, needle, trimmer.
        hair.locks = new[] { locks[2], locks[3], locks[1], locks[4], locks[0] };
        hair.iodineSprite = Spr("3-iodine-state-2");
        hair.iodineSpriteDefault = Spr("3-iodine");
        hair.iodineSprite2 = Spr("3-iodine-2-state-2");
        hair.iodineSpriteDefault2 = Spr("3-iodine-2");

        foreach (string spot in new[] { "headHit", "skin" })
        {
            GameObject s = Obj(spot, g);
            s.AddComponent<BoxCollider2D>();
            HairTransplantHit hit = s.AddComponent<HairTransplantHit>();
            hit.hairPointer = hair.hairPointer;
            hit.trimmer = hair.trimmer;
            hit.trimmer2 = trimmer2;
            hit.iodine = hair.iodine;
            hit.iodine2 = iodine2;
            hit.needle = needle;
            hit.needle2 = needle2;
            hit.cutter = cutter;
            hit.cutter2 = cutter2;
            hit.scissor = scissor;
            hit.scissor2 = scissor2;
        }

        hair.report = Obj("Report", g, false);
        hair.backButton = Obj("BackButton", g);
        hair.objectivePanel = Obj("ObjectivePanel", g, false);
        // The timer holder is TimeManager's head timer, which the quit pop-up hides and shows again.
        hair.timeHolder = timeManager.timerHead;
        hair.activityText = Txt("ActivityText", timeManager.timerHead);
        SurgeryPanels(g);

        AddHairSampling();
    }

    static void AddHairSampling()
    {
        HairSampling sampling = Menu<HairSampling>(GameManager.GameState.HairSampling);
        GameObject g = sampling.gameObject;
        sampling.pointerToPlate = Obj("PointerToPlate", g, false);
        sampling.pointerToMachine = Obj("PointerToMachine", g, false);
        SamplingSpot(Img("somthing", g, "strip").gameObject, sampling);
        sampling.cut = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Image strand = Img("Strand" + (i + 1), g, "strand");
            strand.fillAmount = 0f;
            sampling.cut[i] = strand.gameObject;
        }
        sampling.cutter = HairTool("1_cutter", g, "cutter", false);
        sampling.cutter.AddComponent<Animator>().enabled = false;
        sampling.cutColliider = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            sampling.cutColliider[i] = HairTool((i + 1).ToString(), g, "sample", false, 1);
            sampling.cutColliider[i].AddComponent<TweenScale>().enabled = false;
        }
        sampling.machineLevel = SamplingSpot(Img("level", g, "level-0").gameObject, sampling);
        SpriteAnimation level = sampling.machineLevel.AddComponent<SpriteAnimation>();
        level.frames = new[] { Spr("level-0"), Spr("level-1"), Spr("level-2") };
        level.loop = false;
        level.enabled = false;
        Image gate = Img("Gate", g, "gate");
        gate.fillAmount = 0f;
        sampling.gate = gate.gameObject;
        sampling.whiteSmoke = Obj("WhiteSmoke", g, false);
        Rewarded(g);
    }

    static GameObject HairSlot(string name, GameObject tray, List<GameObject> slots)
    {
        GameObject slot = Obj(name, tray, false);
        slots.Add(slot);
        return slot;
    }

    /// <summary>A draggable tool: image, collider, controller, drag, its tweens switched off.</summary>
    static GameObject HairTool(string name, GameObject parent, string sprite, bool rotates, int positions = 2)
    {
        GameObject tool = Img(name, parent, sprite).gameObject;
        tool.AddComponent<BoxCollider2D>();
        tool.AddComponent<ToolController>();
        tool.AddComponent<UIDragObject>();
        for (int i = 0; i < positions; i++) tool.AddComponent<TweenPosition>().enabled = false;
        if (rotates) tool.AddComponent<TweenRotation>().enabled = false;
        return tool;
    }

    /// <summary>A tool and its second, locked one of the same name, each with its EventTrigger.</summary>
    static GameObject HairPair(string name, GameObject slot, string sprite, bool rotates, List<GameObject> locks, out GameObject second)
    {
        GameObject first = HairTool(name, slot, sprite, rotates);
        first.AddComponent<EventTrigger>();
        second = HairTool(name, slot, sprite + "-2", rotates);
        second.AddComponent<EventTrigger>();
        second.GetComponent<BoxCollider2D>().enabled = false;
        locks.Add(Obj("Lock", second));
        return first;
    }

    static GameObject SamplingSpot(GameObject spot, HairSampling sampling)
    {
        spot.AddComponent<BoxCollider2D>();
        HairSamplingHit hit = spot.AddComponent<HairSamplingHit>();
        hit.pointerToPlate = sampling.pointerToPlate;
        hit.pointerToMachine = sampling.pointerToMachine;
        return spot;
    }
}
