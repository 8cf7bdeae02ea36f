// Mini game two: three customers, each with an order ("item") and a countdown ("label"), the nine tools
// on the counter that serve the orders, the goal, the lives and the pop-ups.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// Each customer is handed the one count Text made in AddMiniGameTwo, so the MiniGameTwoHit
    /// scripts of all three customers hold the same label.
    /// </summary>
    static GameObject Customer(string name, GameObject parent, Text count)
    {
        GameObject g = Img(name, parent).gameObject;
        g.AddComponent<TweenPosition>().enabled = false;
        Txt("label", g);
        GameObject item = Img("item", g).gameObject;
        // The order item's itemName starts empty, while the serving tools are named "1" to "9".
        item.AddComponent<ItemProperty>().itemName = "";
        item.AddComponent<MiniGameTwoHit>().count = count;
        item.AddComponent<BoxCollider2D>();
        Obj("tick", item, false);
        return g;
    }

    static void ServingTool(int number, GameObject counter)
    {
        GameObject g = Obj("Tool" + number, counter);
        // The itemName is the tool's number as text, so Tool4 gets "4".
        g.AddComponent<ItemProperty>().itemName = number.ToString();
        TweenScale scale = g.AddComponent<TweenScale>();
        // Only from is set, to one. The tween's to keeps the component's default.
        scale.from = Vector3.one;
        scale.enabled = false;
        g.AddComponent<TweenPosition>().enabled = false;
        g.AddComponent<BoxCollider2D>();
        g.AddComponent<ToolController>();
        g.AddComponent<UIDragObject>();
    }

    static partial void AddMiniGameTwo()
    {
        MiniGameTwo game = Menu<MiniGameTwo>(GameManager.GameState.MiniGameTwo);
        GameObject g = game.gameObject;
        Text count = Txt("Count", g, "0");
        game.characterOne = Customer("CharacterOne", g, count);
        game.characterTwo = Customer("CharacterTwo", g, count);
        game.characterThree = Customer("CharacterThree", g, count);
        game.characterSprite = new[] { Spr("customer-1"), Spr("customer-2"), Spr("customer-3") };
        game.characterOrder = new Sprite[9];
        GameObject counter = Obj("Counter", g);
        counter.AddComponent<TweenPosition>().enabled = false;
        // i runs from 1 to 9, so sprite order-i lands at characterOrder[i - 1] next to Tool i. For
        // example, order-1 goes to index 0 and Tool1 is built on the counter.
        for (int i = 1; i <= 9; i++)
        {
            game.characterOrder[i - 1] = Spr("order-" + i);
            ServingTool(i, counter);
        }
        game.txt = Txt("Goal", g);
        game.lifeOne = Img("LifeOne", g).gameObject;
        game.lifeTwo = Img("LifeTwo", g).gameObject;
        game.lifeThree = Img("LifeThree", g).gameObject;
        Obj("ContinueButton", g);
        game.failedPopUp = Obj("FailedPopUp", g, false);
        Obj("TryAgainButton", game.failedPopUp);
        Obj("UnlockButton", game.failedPopUp);
        game.winPopUp = Obj("WinPopUp", g, false);
        game.RewardedVideoPanel = Obj("RewardedVideoPanel", g, false);
        Obj("WatchVideoButton", game.RewardedVideoPanel);
        Obj("NoButton", game.RewardedVideoPanel);
        Rewarded(g, 1).TwoGame = game;
    }
}
