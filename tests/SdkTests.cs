/*
 * Drives the SDK sample scenes through Player and checks what reaches the Java stub. The menu test
 * loads each sample by its button; the utils tests read the latest toast and the recorded Java
 * arguments; the ads tests check calls to the Java ads manager and the events its Callback
 * messages raise; the fake ads tests play banner, interstitial and reward video by buttons,
 * recording events in order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELRINO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SamplesMenuTests : PlayerTest
{
    [Fact]
    public void EachButtonLoadsItsScene()
    {
        // Main is loaded again for each pair, since the button leaves the menu for its sample.
        foreach (var (button, scene) in new[] { ("OnClickAdsSampleBtn", "SplashAdSample"), ("OnClickPromotionSampleBtn", "KKAnalyticsSample"),
            ("OnClickUtilsSampleBtn", "CommonUtilsSample"), ("onClickAnalyticsSample", "AnalyticsSample") })
        {
            Player.Load("Main");
            Player.Frame(button);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }
}

public class CommonUtilsSampleTests : PlayerTest
{
    /// <summary>
    /// PlayerTest's constructor runs first, so each test enters the utils sample with fresh prefs
    /// and Java records.
    /// </summary>
    public CommonUtilsSampleTests() => Player.Load("CommonUtilsSample");

    /// <summary>
    /// The text is the second argument of the latest showToast call, after the activity.
    /// </summary>
    string Toast() => (string)Java("showToast").Last()[1];

    [Fact]
    public void CheckPermissionToastsWhetherItIsGranted()
    {
        // With no answer set, checkPermission returns false, the stub's default.
        Player.Frame("CheckAndroidPermission");
        Assert.Equal("未拥有本地存储权限", Toast());

        AndroidJavaObject.answers["checkPermission"] = true;
        Player.Frame("CheckAndroidPermission");
        Assert.Equal("已经拥有本地存储权限", Toast());
    }

    [Fact]
    public void RequestPermissionAsksJavaOnlyWhenNotGranted()
    {
        // The first press, not yet granted, asks Java; the second, granted, only toasts.
        Player.Frame("RequestAndroidPermission");
        AndroidJavaObject.answers["checkPermission"] = true;
        Player.Frame("RequestAndroidPermission");

        Assert.Equal("android.permission.WRITE_EXTERNAL_STORAGE", Assert.Single(Java("requestPermission"))[1]);
        Assert.Equal("已经拥有本地存储权限，不需要再进行请求", Toast());
    }

    [Fact]
    public void SharesWaitForTheScreenshotThenPassItWithTheirCallback()
    {
        foreach (var (button, method) in new[] { ("ShareInstagram", "shareInstagram"), ("ShareMoreInLocal", "shareNative") })
        {
            // The screenshot is removed so the first press finds no file.
            File.Delete(Path.Combine(Application.persistentDataPath, "test_image.png"));
            Player.Frame(button); // the screenshot is written at the frame's end
            Assert.Equal("文件不存在", Toast());
            Assert.Empty(Java(method));

            // The second press finds the screenshot written at the last frame's end and passes its
            // path with the sample object's name and the button's callback name.
            Player.Frame(button);
            var args = Assert.Single(Java(method));
            Assert.Equal(new object[] { AndroidManager.GetCurrentlyActivity(), "CommonUtilsSample", button + "Callback" }, args.Take(3));
            Assert.True(File.Exists((string)args[3]));
        }

        // Calling the share callback directly with result 1 makes the sample toast its message for
        // that result.
        Player.roots.Single(go => go.name == "CommonUtilsSample").SendMessage("ShareInstagramCallback", "1");
        Assert.Equal("=====结果:请先安装instagram，才能使用此功能", Toast());
    }

    [Fact]
    public void GetVerNameToastsWhatJavaAnswers()
    {
        AndroidJavaObject.answers["getVerName"] = "1.4.2";
        Player.Frame("GetVerName");
        Assert.Equal("获取应用的版本名称 :1.4.2", Toast());
    }
}

public class AdsTests : PlayerTest
{
    /// <summary>
    /// Keeps only calls made on the Java ads manager class, so same-named methods on other classes
    /// don't count.
    /// </summary>
    static object[][] AdsManagerCalls(string method) => AndroidJavaObject.calls
        .Where(call => call.className == "com.tapque.ads.AdsManager" && call.method == method).Select(call => call.args).ToArray();

    [Fact]
    public void StartHandsTheChannelTrackToAdjust()
    {
        // The channel track comes from Java and is handed to the attribution init with the app
        // token and production flag.
        AndroidJavaObject.answers["getChannelTrack"] = "huawei";
        Player.Load("request");

        Assert.Contains(AndroidJavaObject.calls, call => call.className == "com.tapque.ads.ApplicationTools" && call.method == "getInstance");
        Assert.Contains("Adjust init YOUR_ADJUST_APP_TOKEN, 0, 0, 0, 0, 0, True, huawei", log.ToString());
    }

    [Fact]
    public void CallsReachTheJavaAdsManagerWithTheActivity()
    {
        Player.Load("request");
        AdsManager.instance.Init();
        AdsManager.instance.ShowBanner(true);
        AdsManager.instance.ShowInterstitial("scene");

        var activity = AndroidManager.GetCurrentlyActivity();
        // Each call carries the current activity first, then its own arguments.
        Assert.Equal(new object[] { activity }, Assert.Single(AdsManagerCalls("initAds")));
        Assert.Equal(new object[] { activity, true }, Assert.Single(AdsManagerCalls("showBanner")));
        Assert.Equal(new object[] { activity, "scene" }, Assert.Single(AdsManagerCalls("showInterstitial")));
    }

    [Fact]
    public void JavaCallbacksRaiseTheirEvents()
    {
        Player.Load("request");
        var events = new List<string>();
        AdsManager.instance.onInitAdsSucceed += () => events.Add("init");
        AdsManager.instance.onRewardInterrupt += () => events.Add("interrupt");
        var go = AdsManager.instance.gameObject;

        // Java's answers arrive as a Callback message with a string: INIT_SUCCEED marks init done,
        // REWARD_CLOSE raises onRewardInterrupt.
        go.SendMessage("Callback", "INIT_SUCCEED");
        go.SendMessage("Callback", "REWARD_CLOSE");

        Assert.True(AdsManager.instance.IsAdsInitSucceed());
        Assert.Equal(new[] { "init", "interrupt" }, events);
    }
}

public class FakeAdsTests : PlayerTest
{
    readonly List<string> events = new List<string>();
    FakeAds Fake => FakeAds.instance;

    public FakeAdsTests()
    {
        Player.Load("request");
        var ads = AdsManager.instance;
        ads.onBannerImpression += () => events.Add("impression");
        ads.onInterstitialOpen += () => events.Add("open");
        ads.onInterstitialClose += () => events.Add("close");
        ads.onInterstitialLoaded += () => events.Add("loaded");
        // Both open events add "open" and both loaded events add "loaded", so the lists below
        // don't tell interstitial from reward.
        ads.onRewardOpen += () => events.Add("open");
        ads.onRewardComplete += () => events.Add("complete");
        ads.onRewardInterrupt += () => events.Add("interrupt");
        ads.onRewardLoaded += () => events.Add("loaded");
    }

    [Fact]
    public void BannerShowsOnTopWithAnImpressionThenHides()
    {
        Fake.ShowBanner(true);
        Assert.True(Fake.TopBanner.activeSelf);
        Assert.False(Fake.BottomBanner.activeSelf);
        Assert.Equal(new[] { "impression" }, events);

        Player.Frame("HideBanner");
        Assert.False(Fake.TopBanner.activeSelf);
    }

    [Fact]
    public void InterstitialOpensClosesAndIsLoadedAgain()
    {
        Player.Frame("ShowInterstitial");
        Assert.True(Fake.Interstitial.activeSelf);
        Player.Frame("OnCloseInterstitial");

        Assert.False(Fake.Interstitial.activeSelf);
        // Closing raises close, then loaded as the next interstitial is ready.
        Assert.Equal(new[] { "open", "close", "loaded" }, events);
    }

    [Fact]
    public void RewardVideoCompletesWhenWatchedAndInterruptsWhenClosedEarly()
    {
        Player.Frame("ShowRewardVideo");
        Assert.True(Fake.isCompleteWatchRewardVideo);
        Player.Frame("OnClickCloseRewardVideo");
        Assert.Equal(new[] { "open", "complete", "loaded" }, events);

        events.Clear();
        Player.Frame("ShowRewardVideo");
        // Clearing the watched flag before closing gives interrupt instead of complete.
        Fake.isCompleteWatchRewardVideo = false;
        Player.Frame("OnClickCloseRewardVideo");
        Assert.Equal(new[] { "open", "interrupt", "loaded" }, events);
        Assert.False(Fake.RewardVideo.activeSelf);
    }
}
