/*
 * Builds small scenes by hand and drives them with Engine.Run to check the UI scripts. It covers
 * localized labels, panel show and hide, the camera's screen fit, the spinner, the ad, review and
 * wait panels, purchase callbacks and the offline notice. Capture redirects the console so
 * Debug.Log lines can be matched. Engine.Reset clears the scene and PlayerPrefs but not
 * Application's fields or singletons, so each test sets the Application values it depends on.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    // A new scene with the Canvas as the game holds it: UIGameManager over the panels named in PanelName.
    internal static UIGameManager Canvas()
    {
        Engine.Reset();
        var canvas = new GameObject("Canvas");
        // The panels come before UIGameManager because its Awake runs at once on the active Canvas
        // and must find them.
        foreach (PanelName name in Enum.GetValues(typeof(PanelName))) Child(canvas, name.ToString()).AddComponent<BasePanel>();
        canvas.AddComponent<CanvasScaler>();
        return canvas.AddComponent<UIGameManager>();
    }

    internal static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    internal static StringWriter Capture()
    {
        var log = new StringWriter();
        // Debug.Log writes to the console, so this writer collects every log line from here on.
        Console.SetOut(log);
        return log;
    }

    [Fact]
    public void SystemLanguageChoosesTheTableThatLabelsAreLocalizedFrom()
    {
        // Both Chinese languages pick the Chinese table; English, Japanese and Russian all give
        // the English value.
        var cases = new[] { (SystemLanguage.Chinese, "关闭"), (SystemLanguage.ChineseSimplified, "关闭"), (SystemLanguage.English, "Close"), (SystemLanguage.Japanese, "Close"), (SystemLanguage.Russian, "Close") };
        foreach (var (language, close) in cases)
        {
            Application.systemLanguage = language;
            Canvas();
            var label = new GameObject("CloseBtn").AddComponent<Text>();
            label.text = "Close";
            label.gameObject.AddComponent<LocalizationText>();
            var unknown = new GameObject("Unknown").AddComponent<Text>();
            unknown.text = "NoSuchKey";
            unknown.gameObject.AddComponent<LocalizationText>();
            Engine.Run(0.02f);
            // A key missing from the table leaves the label's text null.
            Assert.Equal((close, null), (label.text, unknown.text));
        }
    }

    [Fact]
    public void ReadAddsOnlyTheStreamingAssetsKeysThatTheTableLacks()
    {
        Application.systemLanguage = SystemLanguage.English;
        // Init loads the English table first, so Read can only add keys that table lacks.
        LocalizationManager.GetInstance.Init();
        Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
        // The file has a key the table holds (Close), a blank line and a key it lacks (Extra).
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "English"), "Close=Shut\n\nExtra=More\n");
        Engine.Reset();
        new GameObject("Loader").AddComponent<MonoBehaviour>().StartCoroutine(LocalizationManager.GetInstance.Read());
        Engine.Run(0.1f);
        // Close keeps the table's value rather than Shut, while Extra comes from the file.
        Assert.Equal(("Close", "More"), (LocalizationManager.GetInstance.GetValue("Close"), LocalizationManager.GetInstance.GetValue("Extra")));
    }

    [Fact]
    public void OpenPanelShowsItAndHideReversesIt()
    {
        var manager = Canvas();
        // One frame lets the scripts start before a panel is opened.
        Engine.Run(0.02f);
        var hit = manager.panelList[PanelName.Hit];
        manager.OpenPanel(PanelName.Hit);
        // Shown means alpha 1 and raycasts blocked; Hide sets alpha 0 and lets raycasts through.
        Assert.Equal((true, 1f, true), (hit.IsShow, hit.GetComponent<CanvasGroup>().alpha, hit.GetComponent<CanvasGroup>().blocksRaycasts));
        hit.Hide();
        Assert.Equal((false, 0f, false), (hit.IsShow, hit.GetComponent<CanvasGroup>().alpha, hit.GetComponent<CanvasGroup>().blocksRaycasts));
    }

    [Fact]
    public void UICameraFitsPortrait_TurnsPanelsForLandscape_ThenOpensStartImage()
    {
        // 640x1704 is portrait and keeps scale 1 with no turn; 2272x960 is landscape and gives
        // scale 1.5, with each panel turned 90 degrees on z.
        foreach (var (width, height, scale, angle) in new[] { (640, 1704, 1f, 0f), (2272, 960, 1.5f, 90f) })
        {
            Screen.width = width;
            Screen.height = height;
            var manager = Canvas();
            var camera = new GameObject("Main Camera");
            var audio = camera.AddComponent<AudioSource>();
            camera.AddComponent<UICamera>();
            Engine.Run(0.02f);
            Assert.Equal(scale, manager.GetComponent<CanvasScaler>().scaleFactor);
            Assert.All(manager.panelList.Values, panel => Assert.Equal(angle, panel.transform.eulerAngles.z));
            // In the same first frame, UICamera hands its AudioSource to the manager and
            // StartImage is shown.
            Assert.Same(audio, manager.audioSource);
            Assert.True(manager.panelList[PanelName.StartImage].IsShow);
        }
    }

    [Fact]
    public void RotateSelfTurnsSpeedDegreesASecond()
    {
        Engine.Reset();
        var spinner = new GameObject("Loading").AddComponent<RotateSelf>();
        spinner.speed = 90;
        Engine.Run(2);
        // 90 degrees a second over 2 seconds gives 180, compared to one decimal place.
        Assert.Equal(180, spinner.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void Ad2PanelHidesAtStartAndOnClose()
    {
        Engine.Reset();
        var panel = new GameObject("Ad2Panel");
        var close = Child(Child(panel, "bg"), "CloseBtn").AddComponent<Button>();
        panel.AddComponent<Ad2Panel>();
        Engine.Run(0.02f);
        // Ad2Panel hides its own GameObject in the first frame, and the bg/CloseBtn button hides
        // it again.
        Assert.False(panel.activeSelf);
        panel.SetActive(true);
        close.onClick.Invoke();
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ReviewOpensTheStoreOnlyOnce_NoThanksJustHides()
    {
        var manager = Canvas();
        var log = Capture();
        var panel = new GameObject("ReviewPanel");
        var bg = Child(panel, "bg");
        var noThanks = Child(bg, "NoThanksBtn").AddComponent<Button>();
        var review = Child(bg, "ReviewBtn").AddComponent<Button>();
        panel.AddComponent<ReviewPanel>();
        Engine.Run(0.02f);
        Assert.False(panel.activeSelf);

        panel.SetActive(true);
        noThanks.onClick.Invoke();
        // No thanks hides the panel and leaves isShow at 0.
        Assert.Equal((false, 0), (panel.activeSelf, manager.isShow));

        panel.SetActive(true);
        review.onClick.Invoke();
        review.onClick.Invoke();
        // A second click opens no second store page; after the first, isShow is 1 in the manager
        // and in PlayerPrefs.
        Assert.Single(Regex.Matches(log.ToString(), "OpenURL: market://"));
        Assert.Equal((false, 1, 1), (panel.activeSelf, manager.isShow, PlayerPrefs.GetInt(PersonData.isShow)));
    }

    [Fact]
    public void WaitPanelHidesFiveSecondsAfterTheLastShow()
    {
        Engine.Reset();
        var wait = new GameObject("WaitPanel");
        var iap = new GameObject("IAPManager").AddComponent<IAPManager>();
        iap.waitPanel = wait;
        // Each show restarts the five-second wait. After the second show at 3 s the panel is still
        // up at 6 s, and it is gone by 8.1 s.
        iap.ShowWaitPanel();
        Engine.Run(3);
        iap.ShowWaitPanel();
        Engine.Run(3);
        Assert.True(wait.activeSelf);
        Engine.Run(2.1f);
        Assert.False(wait.activeSelf);
    }

    [Fact]
    public void PurchaseCallbacksHideTheWaitPanel_RemoveAdsUnlocksHitAndAnswer()
    {
        var manager = Canvas();
        var iap = new GameObject("IAPManager").AddComponent<IAPManager>();
        iap.waitPanel = new GameObject("WaitPanel");
        Engine.Run(0.02f);
        var callbacks = new Action[] { () => iap.OnPurchaseComplete1(null), () => iap.OnPurchaseComplete2(null), () => iap.OnPurchaseComplete3(null), () => iap.OnPurchaseFailed(null, default), () => iap.OnPurchaseRemove(null) };
        // Every callback, whether success, failure or removal, must hide the wait panel again.
        foreach (var callback in callbacks)
        {
            iap.ShowWaitPanel();
            callback();
            Assert.False(iap.waitPanel.activeSelf);
        }
        // After the callbacks the purchase is saved as 1, and Hit and Answer are open.
        Assert.Equal((1, 1, true), (PlayerPrefs.GetInt(PersonData.isBuy), manager.isBuy, manager.openHit));
        Assert.True(manager.panelList[PanelName.Hit].IsShow && manager.panelList[PanelName.Answer].IsShow);
    }

    [Fact]
    public void InterShowsTheNoticeEveryTenSecondsOnlyWhileOfflineAndUnpaid()
    {
        var manager = Canvas();
        Application.internetReachability = NetworkReachability.NotReachable;
        var notNet = new GameObject("NotNet");
        notNet.SetActive(false);
        new GameObject("Inter").AddComponent<Inter>().notNet = notNet;
        // The check comes at ten seconds: the notice is hidden at 9.9 s and shown by 10.1 s.
        Engine.Run(9.9f);
        Assert.False(notNet.activeSelf);
        Engine.Run(0.2f);
        Assert.True(notNet.activeSelf);
        // With isBuy at 1, the next check hides the notice even though the network stays
        // unreachable.
        manager.isBuy = 1;
        Engine.Run(10);
        Assert.False(notNet.activeSelf);
    }

    [Fact]
    public void NetConnectPlacesTheNoticeByNetworkState()
    {
        foreach (var reachability in new[] { NetworkReachability.NotReachable, NetworkReachability.ReachableViaLocalAreaNetwork })
        {
            Application.internetReachability = reachability;
            Canvas();
            var startPos = new GameObject("StartPos").transform;
            var endPos = new GameObject("EndPos").transform;
            var notice = new GameObject("NotNet");
            notice.SetActive(false);
            var netConnect = notice.AddComponent<NetConnect>();
            netConnect.startPos = startPos;
            netConnect.endPos = endPos;
            // Activating the object runs NetConnect's Awake only now, after startPos and endPos
            // are set.
            notice.SetActive(true);
            bool offline = reachability == NetworkReachability.NotReachable;
            Assert.Equal(offline, notice.activeSelf);
            // Offline, the notice stays active under endPos; online it is hidden and put under
            // startPos.
            Assert.Same(offline ? endPos : startPos, notice.transform.parent);
        }
    }
}
