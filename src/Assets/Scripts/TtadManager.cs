/*
 * Wraps a second ad SDK through a Java singleton fetched by class name. Start hands it all ad IDs,
 * and staggered Load calls then prepare the banner, information, interaction and reward ads.
 * AdmobInterface uses this class wherever a config string is "CSJ": BannerBtnClick and
 * BannerHidden for banners, inInformation and InfoHidden for INFO, InteractionBtnClick for
 * interstitials, and ShowRewardADClick for reward video. Each call is skipped while jo is null,
 * and the reward callback waits in backCall until TestBackCall runs it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TtadManager : MonoBehaviour
{
    private string appid = "YOUR_CSJ_APP_ID";
    private string splash = "0";
    private string bannerId_600_500 = "YOUR_CSJ_BANNER_600_500_ID";
    private string bannerId_600_90 = "YOUR_CSJ_BANNER_600_90_ID";
    private string interaction_Id = "YOUR_CSJ_INTERACTION_ID";
    private string information_Id = "YOUR_CSJ_INFORMATION_ID";
    private string reward_video_Id_H = "YOUR_CSJ_REWARD_VIDEO_ID";
    private string reward_video_Id_V = "YOUR_CSJ_REWARD_VIDEO_ID";
    private string fullScreen_video_Id_H = "0";
    private string fullScreen_video_Id_V = "0";


    AndroidJavaClass jc;
    AndroidJavaObject jo;

    private Action backCall;
    public void Start()
    {
        // GetInstance receives this GameObject's name, as does Init_VRewardVideo below, so
        // renaming the object changes what the Java side is given.
        jo = new AndroidJavaClass("com.norralor.csjad.MainActivity").CallStatic<AndroidJavaObject>("GetInstance",gameObject.name);


        // The ten strings are passed in this fixed order and must line up with the Java Init
        // parameters.
        jo.Call("Init", appid, splash, bannerId_600_500, bannerId_600_90, interaction_Id, information_Id, reward_video_Id_H, reward_video_Id_V, fullScreen_video_Id_H, fullScreen_video_Id_V);

        // Invoke finds the loaders by name at 0.2, 0.4, 0.6 and 1.0 seconds, so renaming one
        // requires changing its string here.
        Invoke("LoadBanner",0.2f);
        Invoke("LoadInformation",0.4f);
        Invoke("LoadInteraction",0.6f);
        Invoke("LoadReward",1.0f);
    }


    public void BannerBtnClick()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            // Banners go through the 600_90 calls, while inInformation and InfoHidden use the
            // 600_500 calls.
            jo.Call("BannerloadExpressAd_600_90");
            Debug.Log("ad banner");
        }
    }
    public void LoadBanner()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("Init_Banner600_90");
            Debug.Log("ad banner");
        }
    }
    public void BannerHidden()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("CloseBanner600_90");
            Debug.Log("ad banner");
        }
    }

    public void ShowRewardADClick(Action back)
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {

            // The callback is stored only when jo exists; otherwise it is dropped and never runs.
            backCall = back;
            jo.Call("VRewardVideo");
            Debug.Log("ad video");
        }
    }
    public void LoadReward()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("Init_VRewardVideo",gameObject.name);
            Debug.Log("ad video");
        }
    }


    public void LoadInteraction()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("Init_Interaction");
            Debug.Log("ad video");
        }
    }

    public void InteractionBtnClick()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("InteractionloadAd");
            Debug.Log("ad inter");
        }
    }

    public void inInformation()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("BannerloadExpressAd_600_500");
            Debug.Log("ad inter");
        }
    }
    public void LoadInformation()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("Init_Banner600_500");
            Debug.Log("ad inter");
        }
    }
    public void InfoHidden()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("CloseBanner600_500");
            Debug.Log("ad inter");
        }
    }

    public void TestBackCall()
    {
        // Runs the callback at most once per ShowRewardADClick, because clearing it makes a
        // repeated call do nothing.
        if (backCall!=null)
        {
            backCall();
            backCall = null;
        }
    }
}
