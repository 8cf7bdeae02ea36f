// The level map with its unlock pop-up, the rate-us pop-up and the template menus.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    static GameObject Lock(string name, GameObject parent, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        g.AddComponent<SpriteButton>().enabled = false;
        g.AddComponent<TweenScale>().enabled = false;
        return g;
    }

    static GameObject LevelButton(string name, GameObject parent, out BoxCollider2D collider, bool open = false)
    {
        GameObject g = Obj(name, parent);
        collider = g.AddComponent<BoxCollider2D>();
        collider.enabled = open;
        return g;
    }

    static partial void AddLevelMap()
    {
        LevelSelectionScene map = Menu<LevelSelectionScene>(GameManager.GameState.LevelSelectionScene);
        GameObject g = map.gameObject;
        map.idelOne = Obj("IdelOne", g);
        map.walkingOne = Obj("WalkingOne", g, false);
        map.idelTwo = Obj("IdelTwo", g, false);
        map.walkingThree = Obj("WalkingThree", g, false);
        map.idelThree = Obj("IdelThree", g, false);
        map.walkingFour = Obj("WalkingFour", g, false);
        map.idelFour = Obj("IdelFour", g, false);
        map.walkingFive = Obj("WalkingFive", g, false);
        map.idelSix = Obj("IdelSix", g, false);
        map.levelockOne = Lock("LevelLockOne", g, false);
        map.levelLockTwo = Lock("LevelLockTwo", g);
        map.levelLockThree = Lock("LevelLockThree", g);
        map.levelLockFour = Lock("LevelLockFour", g);
        map.buttonOne = LevelButton("ButtonOne", g, out map.buttonLevelOne, true);
        map.buttonTwo = LevelButton("ButtonTwo", g, out map.buttonLevelTwo);
        map.buttonThree = LevelButton("ButtonThree", g, out map.buttonLevelThree);
        map.buttonFour = LevelButton("ButtonFour", g, out map.buttonLevelFour);
        map.PopUpGameOne = Obj("PopUpGameOne", g, false);
        map.PopUpGameTwo = Obj("PopUpGameTwo", g, false);
        Obj("BackButton", g);
        PopUpHost host = g.AddComponent<PopUpHost>();
        host.popUpUnlock = Obj("PopUpUnlock", g, false);
        Img("imgUnlock", Obj("Popup", host.popUpUnlock));
        host.unlockPopUpImage = new[] { Spr("unlock-level-two"), Spr("unlock-level-three"), Spr("unlock-level-four"), Spr("unlock-level-five") };
        Rewarded(g);

        Menu<RateUs>(GameManager.GameState.RateUs);

        Rewarded(Menu<Gameplay>(GameManager.GameState.GamePlayScene).gameObject);
        SelectionScene selection = Menu<SelectionScene>(GameManager.GameState.SelectionScene);
        selection.sp = Obj("Sprite", selection.gameObject).AddComponent<SpriteRenderer>();
        Rewarded(selection.gameObject);
        Rewarded(Menu<DummyScene>(GameManager.GameState.DummyScene).gameObject);
        Menu<ExitPopUp>(GameManager.GameState.ExitPopUp);
    }
}
