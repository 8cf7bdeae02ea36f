using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
public class AdmobNativeAd : MonoBehaviour {

    bool isInitialized;
    void Awake()
    {
        this.Log("Native ad ready to load.");
    }

    void Start()
    {
        SetupEvents();// must call this method before ConsoliAds().Instance().initialize
        ConsoliAds.Instance.initialize(true);// this must be called on game start
    }

    void SetupEvents()
    {
        ConsoliAds.onConsoliAdsInitializationSuccess += onConsoliAdsInitialization;
    }
    void OnGUI()
    {
  
        // Slot 0 is drawn on each GUI event once the success callback has run; before that the flag
        // is false and nothing is drawn.
        if (isInitialized)
        {
            ConsoliAds.Instance.onGUIForNativeAd(0);
        }
   
    }
    

    void OnDestroy()
    {
        Debug.Log("NativeAdTest was destroyed!");
        ConsoliAds.onConsoliAdsInitializationSuccess -= onConsoliAdsInitialization;
    }

    private void Log(string s)
    {
        Debug.Log(s);
    }


    private void onConsoliAdsInitialization()
    {
        Debug.Log("Sample: onConsoliAdsInitialization called ");
        ConsoliAds.Instance.ConfigureAdmobNativeAd(0, gameObject, "Billboard1", "Billboard2");// must call this method to configure the native ads
        showAd();// Call to show ad's after configuration is completed.
        // Set only after configure and show, so OnGUI never draws slot 0 before it is configured.
        isInitialized = true;

    }

    public void showAd()
    {
        Debug.Log("showAd called ");
        ConsoliAds.Instance.ShowNativeAd(0);
    }

}
