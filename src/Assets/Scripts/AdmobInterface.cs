/*
 * Routes every ad request to one of two network wrappers, gdt or ttad. The choice is made per ad
 * kind by the strings Banner, CP, INFO and VIDEO. Awake keeps a single instance alive across scene
 * loads and exposes it as instance. Start downloads a JSON config and overwrites those four
 * strings, so the network can change without a rebuild. Callers use ShowBanner/HideBanner,
 * ShowRect/HiddenShowRect, ShowInterstitialIE and ShowRewardVideo, and each of them forwards to
 * the wrapper that the matching string selects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

public class AdmobInterface : MonoBehaviour
{
    private WWW www;
    private string JsonString;
    public static AdmobInterface instance;
    public string configUrl = "http://ad.garmetia.cn/zt.json";


    public GdtAd gdt;
    public TtadManager ttad;

    /// <summary>
    /// Each string selects one network: "GDT" routes to gdt, "CSJ" routes to ttad, and any other
    /// value makes the matching Show or Hide call do nothing.
    /// </summary>
    public string Banner = "CSJ";//GDT || CSJ
    public string CP = "CSJ";
    public string INFO = "CSJ";
    public string VIDEO = "CSJ";
    


    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;



    public BannerPosition bannerPosition;
    /// <summary>
    /// The explicit numbers fix each position's integer, which is what Unity stores for an enum
    /// field such as bannerPosition. Reordering the members therefore keeps saved Inspector values
    /// on the same position.
    /// </summary>
    public enum BannerPosition
    {
        ABSOLUTE = 0,
        TOP_LEFT = 1,
        TOP_CENTER = 2,
        TOP_RIGHT = 3,
        MIDDLE_LEFT = 4,
        MIDDLE_CENTER = 5,
        MIDDLE_RIGHT = 6,
        BOTTOM_LEFT = 7,
        BOTTOM_CENTER = 8,
        BOTTOM_RIGHT = 9,
    }
    public bool IsBannerAvailable = false;
    //Action Key
    [HideInInspector]
    public System.Action OnCompletedRewardVideo = null;
    [HideInInspector]
    public System.Action OnFailedRewardVideo = null;
    [HideInInspector]
    public System.Action OnCompletedFullScreen = null;
    public int AdOnVideo;
    public int AdOnFial;
    #region private variables
    private bool IsRemoveAds;
    private Coroutine maskCoroutine;
    private GameObject loadingMask;
    private bool isFinished = false;

    #endregion
    private IEnumerator Start()
    {
        // The download is awaited by yielding the WWW object. The text must be a JSON object with
        // string members Banner, CP, INFO and VIDEO, which replace the defaults. Ad calls made
        // before this finishes use the default values.
        www = new WWW(configUrl);
        yield return www;
        JsonString = www.text;
        LitJson.JsonData jsonData = JsonMapper.ToObject(JsonString);
        Banner = (string)jsonData["Banner"];
        CP =(string) jsonData["CP"];
        INFO = (string)jsonData["INFO"];
        VIDEO = (string)jsonData["VIDEO"];

        Debug.Log("Banner:"+ Banner);
        Debug.Log("CP:"+ CP);
        Debug.Log("INFO:"+ INFO);
        Debug.Log("VIDEO:" + VIDEO);


    }
    void Awake()
    {
        // The first instance becomes the shared one and survives scene changes. A later copy, for
        // example one in a scene that is loaded again, destroys its whole GameObject and returns.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(this.transform.gameObject);
            return;
        }
    }

    /// <summary>
    /// Replaces both stored reward callbacks instead of adding to them, so only the latest
    /// registration is kept.
    /// </summary>
    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        this.OnCompletedRewardVideo = null;
        this.OnFailedRewardVideo = null;
        this.OnCompletedRewardVideo = OnCompleted;
        this.OnFailedRewardVideo = OnFailed;
    }
    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        this.OnCompletedFullScreen = OnCompleted;
    }
    /// <summary>
    /// Shows an interstitial once every sixth call. Starting from 0, calls one to five raise
    /// AdOnFial to 5. The sixth call finds it at 5, shows the ad through the CP network and resets
    /// it to 0.
    /// </summary>
    public void ShowInterstitialIE()
    {
        if (AdOnFial >= 5)
        {
            if (CP.Equals("GDT"))
            {
                gdt.ShowInters();
            }
            else if (CP.Equals("CSJ"))
            {
                ttad.InteractionBtnClick();
            }
            AdOnFial = 0;
        }
        else
        {
            AdOnFial++;
        }
    }
    public void ShowBanner()
    {
        if (Banner.Equals("GDT"))
        {
            gdt.ShowBanner();
        }
        else if (Banner.Equals("CSJ"))
        {
            ttad.BannerBtnClick();
        }
    }


    public void HideBanner()
    {
        if (Banner.Equals("GDT"))
        {
            gdt.HidBanner();
        }
        else if (Banner.Equals("CSJ"))
        {
            ttad.BannerHidden();
        }

    }
    /// <summary>
    /// Hides the banner before showing the INFO ad. HiddenShowRect undoes this by hiding the INFO
    /// ad and then showing the banner again.
    /// </summary>
    public void ShowRect()
    {
        HideBanner();

        if (INFO.Equals("GDT"))
        {
            gdt.ShowNative();
        }
        else if (INFO.Equals("CSJ"))
        {
            ttad.inInformation();
        }

    }

    public void HiddenShowRect()
    {


        if (INFO.Equals("GDT"))
        {
            gdt.HidNative();

        }
        else if (INFO.Equals("CSJ"))
        {
            ttad.InfoHidden();

        }
        ShowBanner();
    }
    


    public GameObject LoadingMask
    {
        get
        {
            return loadingMask;
        }
    }

    /// <summary>
    /// The callback goes to the chosen wrapper, which stores it and runs it from its TestBackCall.
    /// If VIDEO names neither network, the callback is dropped and never runs.
    /// </summary>
    public void ShowRewardVideo(System.Action backCall)
    {
        if (VIDEO.Equals("GDT"))
        {
            gdt.ShowReward(backCall);
        }
        else if (VIDEO.Equals("CSJ"))
        {
            ttad.ShowRewardADClick(backCall);
        }

    }


    private IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4f);
    }
    #region VideoAds

    void onRewardedVideoEvent(string eventName, string msg)
    {
    }

    #endregion
}
