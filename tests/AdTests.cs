/*
 * Tests AdmobInterface in a scene that holds only the ad manager. The config address decides which
 * SDK each ad kind goes to. SDK calls are checked as lines written to the captured console.
 * AdScene clears the engine, PlayerPrefs and the static instance, so each test starts as a new
 * install.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdTests
{
    private static AdmobInterface AdScene(string configUrl)
    {
        Engine.Reset();
        // AdmobInterface keeps one static instance, and a second manager destroys itself, so it is
        // cleared before the new one is added.
        AdmobInterface.instance = null;
        var manager = new GameObject("AdManager");
        var ads = manager.AddComponent<AdmobInterface>();
        ads.gdt = manager.AddComponent<GdtAd>();
        ads.ttad = manager.AddComponent<TtadManager>();
        ads.configUrl = configUrl;
        return ads;
    }

    [Fact]
    public void EachAdGoesToTheSdkThatTheConfigNames()
    {
        var gdtCalls = new[] { "currentActivity.ShowBanner()", "currentActivity.HidBanner()", "currentActivity.ShowNative()", "currentActivity.HidNative()", "currentActivity.ShowReward()" };
        var csjCalls = new[] { "GetInstance.BannerloadExpressAd_600_90()", "GetInstance.CloseBanner600_90()", "GetInstance.BannerloadExpressAd_600_500()", "GetInstance.CloseBanner600_500()", "GetInstance.VRewardVideo()" };
        // One pass names GDT for every kind and one names CSJ; the other SDK's calls must never
        // appear in the log.
        foreach (var (sdk, calls, others) in new[] { ("GDT", gdtCalls, csjCalls), ("CSJ", csjCalls, gdtCalls) })
        {
            string config = Path.GetTempFileName();
            // With sdk = "GDT" this writes {"Banner":"GDT","CP":"GDT","INFO":"GDT","VIDEO":"GDT"};
            // doubled braces are literal in an interpolated string.
            File.WriteAllText(config, $"{{\"Banner\":\"{sdk}\",\"CP\":\"{sdk}\",\"INFO\":\"{sdk}\",\"VIDEO\":\"{sdk}\"}}");
            var ads = AdScene(new Uri(config).AbsoluteUri);
            var log = SceneTests.Capture();
            Engine.Run(2);
            Assert.Equal((sdk, sdk, sdk, sdk), (ads.Banner, ads.CP, ads.INFO, ads.VIDEO));
            Assert.Contains("currentActivity.InitRward(AdManager)", log.ToString());
            Assert.Contains("GetInstance.Init_VRewardVideo(AdManager)", log.ToString());

            ads.ShowBanner();
            ads.HideBanner();
            ads.ShowRect();
            ads.HiddenShowRect();
            ads.ShowRewardVideo(() => { });
            Assert.All(calls, call => Assert.Contains(call, log.ToString()));
            Assert.All(others, call => Assert.DoesNotContain(call, log.ToString()));
            File.Delete(config);
        }
    }

    [Fact]
    public void UnreadableConfigIsLoggedAndCsjStays_InterstitialOnEverySixthCall()
    {
        // The file does not exist, so the config read throws. The engine logs the message, and all
        // four kinds keep CSJ.
        var ads = AdScene("file:///nonexistent/zt.json");
        var log = SceneTests.Capture();
        Engine.Run(1);
        Assert.Contains("Could not find a part of the path '/nonexistent/zt.json'", log.ToString());
        Assert.Equal(("CSJ", "CSJ", "CSJ", "CSJ"), (ads.Banner, ads.CP, ads.INFO, ads.VIDEO));

        // Five calls load no interstitial and twelve load two, so a load comes on the sixth and
        // twelfth call.
        for (int i = 0; i < 5; i++) ads.ShowInterstitialIE();
        Assert.DoesNotContain("InteractionloadAd()", log.ToString());
        for (int i = 0; i < 7; i++) ads.ShowInterstitialIE();
        Assert.Equal(2, Regex.Matches(log.ToString(), @"InteractionloadAd\(\)").Count);
    }

    [Fact]
    public void RewardRunsOnTheSdkCallBack_ASecondManagerDestroysItself()
    {
        var ads = AdScene("file:///nonexistent/zt.json");
        Engine.Run(0.1f);
        int rewards = 0;
        ads.ShowRewardVideo(() => rewards++);
        // The second callback pays nothing, so each ShowRewardVideo grants its reward once.
        ads.ttad.TestBackCall();
        ads.ttad.TestBackCall();
        Assert.Equal(1, rewards);
        ads.VIDEO = "GDT";
        ads.ShowRewardVideo(() => rewards++);
        ads.gdt.TestBackCall();
        Assert.Equal(2, rewards);

        // The second manager leaves the first as instance and removes its own GameObject from the
        // scene.
        new GameObject("SecondAdManager").AddComponent<AdmobInterface>();
        Assert.Same(ads, AdmobInterface.instance);
        Assert.Null(GameObject.Find("SecondAdManager"));
    }
}
