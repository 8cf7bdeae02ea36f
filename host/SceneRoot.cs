// The root's own parts: the two native ads, the hyperlinked text and the animated button; and the
// StartApp back key on the start screen, where back leaves the game.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static partial class Scene
{
    static partial void AddRootComponents()
    {
        // The AdMob ad is only given its component. The Facebook ad below gets five text fields,
        // two image objects and a call-to-action Button.
        Obj("AdmobNativeAd", root).AddComponent<AdmobNativeAd>();

        FacebookNativeAd facebook = Obj("FacebookNativeAd", root).AddComponent<FacebookNativeAd>();
        GameObject g = facebook.gameObject;
        facebook.advertiserName = Txt("AdvertiserName", g);
        facebook.socialContext = Txt("SocialContext", g);
        facebook.body = Txt("Body", g);
        facebook.sponsored = Txt("Sponsored", g);
        facebook.status = Txt("Status", g);
        facebook.mediaView = Img("MediaView", g).gameObject;
        facebook.iconImage = Img("IconImage", g).gameObject;
        facebook.callToActionButton = Obj("CallToActionButton", g).AddComponent<Button>();

        TextPic links = Obj("Links", root).AddComponent<TextPic>();
        links.text = "<a href=PrivacyPolicy>Privacy Policy</a> <a href=MoreGames>More Games</a>";
        links.gameObject.AddComponent<HrefManager>().hyperLinkDetails = new List<HyperLinkDetails>
        {
            new HyperLinkDetails { hyperlinkName = "PrivacyPolicy", hyperlinkURL = "https://example.com/privacy-policy" }
        };

        // The Button, Animator and ButtonTrigger all sit on the same PressButton object.
        GameObject button = Obj("PressButton", root);
        button.AddComponent<Button>();
        button.AddComponent<Animator>();
        button.AddComponent<ButtonTrigger>();

        AddStartAppBackKey();
    }

    static void AddStartAppBackKey()
    {
        // The plugin goes on the first template in menuTemplates whose state is StartScene. The
        // templates must already exist when this runs, or the lookup finds nothing to add it to.
        menuManager.menuTemplates.Find(m => m.state == GameManager.GameState.StartScene).gameObject.AddComponent<StartAppBackPlugin>();
    }
}
