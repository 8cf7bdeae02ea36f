// The sorting mini game: four item templates that the pool spawns, the boxes they are sorted into,
// the score labels, the three lives, the despawner at the bottom and the pop-ups.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The boxes are built first, so their labels and dummy items all exist when each item's
    /// MiniGameCollision is handed all four.
    /// </summary>
    static partial void AddMiniGameOne()
    {
        MiniGameOne one = Menu<MiniGameOne>(GameManager.GameState.MiniGameOne);
        GameObject g = one.gameObject;
        Text[] labels = new Text[4];
        GameObject[] dummies = new GameObject[4], fronts = new GameObject[4], backs = new GameObject[4];
        // Box n, from 0 to 3, gets a back, a front with a collider, a label starting at "0" and a
        // hidden dummy item with a disabled position tween. The arrays then hand these out by
        // index, so box1 sits at index 0.
        for (int n = 0; n < 4; n++)
        {
            backs[n] = Obj("BoxBack" + (n + 1), g);
            fronts[n] = Obj("box" + (n + 1), g);
            fronts[n].AddComponent<BoxCollider2D>();
            labels[n] = Txt("Label", fronts[n], "0");
            dummies[n] = Obj("DummyItem", fronts[n], false);
            dummies[n].AddComponent<TweenPosition>().enabled = false;
        }
        one.boxOneFront = fronts[0]; one.boxOneBack = backs[0];
        one.boxTwoFront = fronts[1]; one.boxTwoBack = backs[1];
        one.boxThreeFront = fronts[2]; one.boxThreeBack = backs[2];
        one.boxFourFront = fronts[3]; one.boxFourBack = backs[3];
        one.randomItemAppear = Obj("RandomItemAppear", g);
        // A heart effect pops up by its scale tween where a life is lost.
        GameObject Heart(string name)
        {
            GameObject heart = Obj(name, g);
            heart.transform.localScale = Vector3.zero;
            TweenScale pop = heart.AddComponent<TweenScale>();
            pop.from = Vector3.zero;
            pop.to = Vector3.one;
            pop.enabled = false;
            return heart;
        }
        // A single pair of hearts is shared by the collision scripts of all four items.
        GameObject heartMinus = Heart("HeartMinus"), heartMinusDown = Heart("HeartMinusDown");
        GameObject[] items = new GameObject[4];
        string[] tags = { "itemOne", "itemTwo", "itemThree", "itemFour" };
        for (int n = 0; n < 4; n++)
        {
            items[n] = Obj(tags[n], g, false);
            // Each template's name and tag are the same string, for example itemThree.
            items[n].tag = tags[n];
            MiniGameCollision c = items[n].AddComponent<MiniGameCollision>();
            c.labelOne = labels[0]; c.labelTwo = labels[1]; c.labelThree = labels[2]; c.labelFour = labels[3];
            c.dummyItemOne = dummies[0]; c.dummyItemTwo = dummies[1]; c.dummyItemThree = dummies[2]; c.dummyItemFour = dummies[3];
            c.heartMinus = heartMinus;
            c.heartMinusDown = heartMinusDown;
            // The fall runs from y -1.37 to y -6, which is 4.63 units over 5 s, or about 0.93
            // units per second. It starts disabled.
            TweenPosition fall = items[n].AddComponent<TweenPosition>();
            fall.from = new Vector3(0, -1.37f, 0);
            fall.to = new Vector3(0, -6f, 0);
            fall.duration = 5f;
            fall.enabled = false;
            items[n].AddComponent<BoxCollider2D>();
            items[n].AddComponent<UIDragObject>();
            // With sorting order 50, the item draws above renderers in the same sorting layer that
            // have a lower order.
            items[n].AddComponent<SpriteRenderer>().sortingOrder = 50;
        }
        one.itemOne = items[0]; one.itemTwo = items[1]; one.itemThree = items[2]; one.itemFour = items[3];
        one.lifeOne = Obj("LifeOne", g);
        one.lifeTwo = Obj("LifeTwo", g);
        one.lifeThree = Obj("LifeThree", g);
        one.despawner = Obj("Despawner", g);
        one.despawnerCollider = Obj("DespawnerCollider", one.despawner);
        // The tag and the collider go on the child DespawnerCollider, not on one.despawner itself.
        one.despawnerCollider.tag = "Despawner";
        one.despawnerCollider.AddComponent<BoxCollider2D>();
        one.winPopUp = Obj("WinPopUp", g, false);
        one.failedPopUp = Obj("FailedPopUp", g, false);
        // These pop-up buttons are created but not kept in any field.
        Obj("TryAgainButton", one.failedPopUp);
        Obj("WatchVideoButton", one.failedPopUp);
        Obj("UnlockButton", one.failedPopUp);
        one.RewardedVideoPanel = Obj("RewardedVideoPanel", g, false);
        Obj("WatchVideoButton", one.RewardedVideoPanel);
        Obj("NoButton", one.RewardedVideoPanel);
        // Rewarded is given 0 here, where mini game two gives 1, and this game is set as its
        // OneGame.
        Rewarded(g, 0).OneGame = one;
    }
}
