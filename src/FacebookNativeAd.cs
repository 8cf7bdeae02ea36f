/*
 * Binds the inspector-assigned texts, images and button to native ad slot 0, shows that slot once
 * the ad library reports successful initialization, and draws it on every GUI pass after that.
 * Awake subscribes to the success event and configures the slot at once; the callback configures
 * it again with the same fields before showing it. OnDestroy removes the subscription.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
public class FacebookNativeAd : MonoBehaviour {

    bool isInitialized;

    [Header("Text:")]
    public Text advertiserName;
    public Text socialContext;
    public Text body;
    public Text sponsored;
    public Text status;
    [Header("Images:")]
    public GameObject mediaView;
    public GameObject iconImage;
    [Header("Buttons:")]
    public UnityEngine.UI.Button callToActionButton;
    [Header("Ad Choices:")]
    [SerializeField]
    private AudienceNetwork.AdChoices adChoices;

    void Awake()
    {
        this.Log("Native ad ready to load.");
        SetupEvents();// must call this method before ConsoliAds().Instance().initialize
    }

    void SetupEvents()
    {
        ConsoliAds.onConsoliAdsInitializationSuccess += onConsoliAdsInitialization;
        // Slot 0 is configured here before initialization has succeeded, and the callback repeats
        // this call with the same fields.
        ConsoliAds.Instance.ConfigureFacebookNativeAd(0, gameObject, advertiserName, socialContext, body,
                             sponsored, status, mediaView, iconImage, callToActionButton);
    }

    void OnGUI()
    {
        // isInitialized is set only after the callback has configured and shown slot 0, so no
        // drawing happens before that.
        if (isInitialized)
        {
            ConsoliAds.Instance.onGUIForNativeAd(0);
        }
    }

    void OnDestroy()
    {
        Debug.Log("NativeAdTest was destroyed!");
        // Unsubscribing keeps the static event from calling back into this component after it is
        // destroyed.
        ConsoliAds.onConsoliAdsInitializationSuccess -= onConsoliAdsInitialization;
    }

    private void Log(string s)
    {
        Debug.Log(s);
    }


    private void onConsoliAdsInitialization()
    {
        Debug.Log("Sample: onConsoliAdsInitialization called ");
        ConsoliAds.Instance.ConfigureFacebookNativeAd(0, gameObject, advertiserName, socialContext, body,
                             sponsored, status, mediaView, iconImage, callToActionButton);// must call this method to configure the native ads
        showAd();// Call to show ad's after configuration is completed.
        isInitialized = true;
    }

    public void showAd()
    {
        Debug.Log("showAd called ");
        ConsoliAds.Instance.ShowNativeAd(0);
    }

}
