/*
 * Wraps an ad SDK reached through the current Android activity. Start passes the app and unit IDs
 * to the activity's Init, the Init methods prepare each ad kind, and the Show/Hid methods display
 * or hide them. Every call goes through jo and is skipped while jo is null. ShowReward keeps the
 * caller's callback until TestBackCall runs it. AdmobInterface uses this class wherever a config
 * string is "GDT".
 */
using System;
using UnityEngine;

public class GdtAd : MonoBehaviour
{
    private string App_ID = "YOUR_GDT_APP_ID";
    private string Banner_ID = "YOUR_GDT_BANNER_ID";
    private string Inters_ID = "YOUR_GDT_INTERS_ID";
    private string Video_ID = "YOUR_GDT_VIDEO_ID";
    private string Native_ID = "YOUR_GDT_NATIVE_ID";

    AndroidJavaClass jc;
    AndroidJavaObject jo;

    private Action backCall;
    // Start is called before the first frame update
    void Start()
    {
        // UnityPlayer.currentActivity is the running Android activity, which must define the Java
        // methods called on jo below.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Init", App_ID, Banner_ID, Inters_ID, Video_ID, Native_ID);
        // Invoke finds these methods by name at 1.2, 1.4, 1.6 and 1.8 seconds, so renaming a
        // method requires changing its string here.
        Invoke("InitBanner", 1.2f);
        Invoke("InitNative", 1.4f);
        Invoke("InitInters", 1.6f);
        Invoke("InitRward", 1.8f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Banner
    public void InitBanner()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("InitBanner");
            Debug.Log("ad InitBanner");
        }
    }
    public void ShowBanner()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("ShowBanner");
            Debug.Log("ad ShowBanner");
        }
    }
    public void HidBanner()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("HidBanner");
            Debug.Log("ad HidBanner");
        }
    }

    //插屏
    public void InitInters()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("InitInters");
            Debug.Log("ad InitInters");
        }
    }

    public void ShowInters()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("ShowInters");
            Debug.Log("ad ShowInters");
        }
    }

    //信息流
    public void InitNative()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("InitNative");
            Debug.Log("ad InitNative");
        }
    }

    public void ShowNative()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("ShowNative");
            Debug.Log("ad ShowNative");
        }
    }

    public void HidNative()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            jo.Call("HidNative");
            Debug.Log("ad HidNative");
        }
    }

    //激励视频
    public void InitRward()
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {
            // Passes this GameObject's name to the Java side, so renaming the object changes what
            // the Java side receives.
            jo.Call("InitRward", gameObject.name);
            Debug.Log("ad InitRward");
        }
    }

    public void ShowReward(Action back)
    {
        if (jo != null)//jo不为空，安卓复制过去上传，jo非空，避免了运行错误，不然下载后会运行闪退。
        {

            // The callback is stored only when jo exists and is otherwise dropped. Once stored, it
            // stays in backCall after TestBackCall runs it.
            backCall = back;
            jo.Call("ShowReward");
            Debug.Log("ad ShowReward");
        }
    }

    public void TestBackCall()
    {
        backCall();
        Debug.Log("激励视频回调");
    }
}
