using UnityEngine;
using UnityEngine.Events;
using com.adjust.sdk;

namespace PELRINO
{
    /// <summary>
    /// 广告管理
    /// </summary>
    public class AdsManager : MonoBehaviour
    {
        public static AdsManager instance;

        /// <summary>
        /// 获取到广告ID的回调
        /// </summary>
        public UnityAction<string> onGetAdvertismentID;

        /// <summary>
        /// SDK初始化成功
        /// </summary>
        public UnityAction onInitAdsSucceed;
        /// <summary>
        /// SDK初始化失败
        /// </summary>
        public UnityAction onInitAdsFailed;

        // 请求开屏广告
        public UnityAction onSplashRequest;
        // 开屏广告加载失败
        public UnityAction onSplashLoadedFailed;
        // 开屏广告加载成功
        public UnityAction onSplashLoaded;
        // 开屏广告展示
        public UnityAction onSplashImpression;
        /// <summary>
        /// 横幅广告展示
        /// </summary>
        public UnityAction onBannerImpression;
        /// <summary>
        /// 横幅广告加载失败
        /// </summary>
        public UnityAction onBannerLoadedFailed;
        /// <summary>
        /// 横幅广告点击
        /// </summary>
        public UnityAction onBannerClick;

        /// <summary>
        /// 请求插屏广告
        /// </summary>
        public UnityAction onInterstitialRequest;
        /// <summary>
        /// 插屏广告加载成功
        /// </summary>
        public UnityAction onInterstitialLoaded;
        /// <summary>
        /// 插屏广告加载失败
        /// </summary>
        public UnityAction onInterstitialLoadedFailed;
        /// <summary>
        /// 插屏广告点击
        /// </summary>
        public UnityAction onInterstitialClick;
        /// <summary>
        ///  插屏广告展示
        /// </summary>
        public UnityAction onInterstitialOpen;
        /// <summary>
        /// 插屏广告关闭
        /// </summary>
        public UnityAction onInterstitialClose;

        /// <summary>
        /// 原生广告加载成功
        /// </summary>
        public UnityAction onNativeLoaded;
        /// <summary>
        /// 原生广告加载失败
        /// </summary>
        public UnityAction onNativeLoadedFailed;
        /// <summary>
        /// 原生广告点击
        /// </summary>
        public UnityAction onNativeClick;
        /// <summary>
        /// 原生广告展示
        /// </summary>
        public UnityAction onNativeOpen;
        /// <summary>
        /// 原生广告关闭
        /// </summary>
        public UnityAction onNativeClose;

        /// <summary>
        /// 请求激励广告
        /// </summary>
        public UnityAction onRewardRequest;
        /// <summary>
        /// 激励广告加载成功
        /// </summary>
        public UnityAction onRewardLoaded;
        /// <summary>
        /// 激励广告加载失败
        /// </summary>
        public UnityAction onRewardLoadFialed;
        /// <summary>
        /// 激励广告展示
        /// </summary>
        public UnityAction onRewardOpen;
        /// <summary>
        /// 激励广告点击
        /// </summary>
        public UnityAction onRewardClick;
        /// <summary>
        /// 激励广告播放失败
        /// </summary>
        public UnityAction onRewardPlayError;
        /// <summary>
        /// 激励广告播放中断
        /// </summary>
        public UnityAction onRewardInterrupt;
        /// <summary>
        /// 激励广告播放完成
        /// </summary>
        public UnityAction onRewardComplete;

        /// <summary>
        /// 用户级别广告数据对象
        /// </summary>
        public UnityAction<string> onImpressionDataCallback;

        // ADs SDK初始化是否成功
        private bool isInitAdsSucceed = false;

        /// <summary>
        /// Android
        /// </summary>
        private AndroidJavaObject AndroidAdsManager;
        /// <summary>
        /// Android Tools
        /// </summary>
        private AndroidJavaObject AndroidTools;

        // 初始化
        private const string INIT_SUCCEED = "INIT_SUCCEED";
        private const string INIT_FAIL = "INIT_FAIL";
        private const string NEED_SHOW_GDPR = "NEED_SHOW_GDPR";

        // 闪屏广告
        private const string SPLASH_REQUEST = "SPLASH_REQUEST";
        private const string SPLASH_LOADED = "SPLASH_LOADED";
        private const string SPLASH_FAILED = "SPLASH_FAILED";
        private const string SPLASH_IMPRESSION = "SPLASH_IMPRESSION";

        // 横幅广告
        private const string BANNER_IM = "BANNER_IMPRESSION";
        private const string BANNER_CLICK = "BANNER_CLICK";
        private const string BANNER_FAILED = "BANNER_FAILED";

        // 插屏广告
        private const string INTERSTITIAL_REQUESTING = "INTERSTITIAL_REQUESTING";
        private const string INTERSTITIAL_LOADED = "INTERSTITIAL_LOADED";
        private const string INTERSTITIAL_FAILED = "INTERSTITIAL_FAILED";
        private const string INTERSTITIAL_OPEN = "INTERSTITIAL_OPEN";
        private const string INTERSTITIAL_CLOSE = "INTERSTITIAL_CLOSE";
        private const string INTERSTITIAL_CLICK = "INTERSTITIAL_CLICK";

        // 激励广告
        private const string REWARD_REQUESTING = "REWARD_REQUESTING";
        private const string REWARD_LOADED = "REWARD_LOADED";
        private const string REWARD_FAILED = "REWARD_FAILED";
        private const string REWARD_OPEN = "REWARD_OPEN";
        private const string REWARD_CLOSE = "REWARD_CLOSE";
        private const string REWARD_PLAY_ERROR = "REWARD_PLAY_ERROR";
        private const string REWARD_COMPLETE = "REWARD_COMPLETE";
        private const string REWARD_CLICK = "REWARD_CLICK";

        //原生广告
        private const string NATIVE_LOADED = "NATIVE_LOADED";
        private const string NATIVE_FAILED = "NATIVE_FAILED";
        private const string NATIVE_CLICK = "NATIVE_CLICK";
        private const string NATIVE_OPEN = "NATIVE_OPEN";
        private const string NATIVE_CLOSE = "NATIVE_CLOSE";

        /// <summary>
        /// 初始化单例与Android工具对象
        /// </summary>
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            DontDestroyOnLoad(gameObject);

#if UNITY_ANDROID
            AndroidTools = new AndroidJavaClass("com.tapque.ads.ApplicationTools").CallStatic<AndroidJavaObject>("getInstance");
            AndroidAdsManager = new AndroidJavaClass("com.tapque.ads.AdsManager").CallStatic<AndroidJavaObject>("getInstance");
#endif

#if UNITY_IOS  
#endif
        }

        private void Start()
        {
#if UNITY_ANDROID
            if (AndroidTools != null)
            {
                string channelTrack = AndroidTools.CallStatic<string>("getChannelTrack");
                Debug.Log("current channel trackToken ==== " + channelTrack);
                Adjust.instance.InitAdjustWithDeepConversion(
                   "YOUR_ADJUST_APP_TOKEN",
                    0,
                    0,
                    0,
                    0,
                    0,
                    true,
                    channelTrack
                    );
            }
            else
            {
                Debug.LogError("获取tools对象异常");
            }
#endif

#if UNITY_IOS
#endif
        }
        /// <summary>
        /// SDK是否初始化成功
        /// </summary>
        /// <returns></returns>
        public bool IsAdsInitSucceed()
        {
            return isInitAdsSucceed;
        }

        /// <summary>
        /// 获取真实国家
        /// </summary>
        public string GetIPAddress()
        {
            string countryName = string.Empty;
#if UNITY_ANDROID
            countryName = AndroidAdsManager.Call<string>("getRealCountry");
#endif
#if UNITY_IOS
#endif
            return countryName;
        }

        /// <summary>
        ///  广告聚合SDK初始化
        /// </summary>
        public void Init()
        {
            Debug.Log("初始化广告");
#if UNITY_ANDROID
            if (AndroidAdsManager != null)
            {
                AndroidAdsManager.Call("initAds", AndroidManager.GetCurrentlyActivity());
            }
            else
            {
                Debug.LogError("聚合初始化异常");
            }
#endif
        }

        /// <summary>
        /// 检测是否需要展示GDPR弹框
        /// </summary>
        public bool CheckGdprStatus()
        {
            bool returnValue = false;
#if UNITY_ANDROID
            returnValue = AndroidAdsManager.Call<bool>("getGDPRStatus");
#endif
            return returnValue;
        }

        /// <summary>
        /// 加载闪屏广告
        /// </summary>
        public void LoadSplash(bool isTop = false)
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("loadSplash", AndroidManager.GetCurrentlyActivity(), isTop);
#endif
        }

        /// <summary>
        /// 展示闪屏广告
        /// </summary>
        public void ShowSplash()
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("showSplash", AndroidManager.GetCurrentlyActivity());
#endif
        }

        /// <summary>
        /// 加载/展示 Banner广告
        /// </summary>
        public void ShowBanner(bool isTop = false)
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("showBanner", AndroidManager.GetCurrentlyActivity(), isTop);
#endif
        }

        /// <summary>
        ///  隐藏Banner广告
        /// </summary>
        public void HideBanenr()
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("hideBanner");
#endif
        }

        /// <summary>
        /// 插屏广告是否已经准备好
        /// </summary>
        /// <returns></returns>
        public bool IsAvailableInterstitial()
        {
            bool returnValue = false;
#if UNITY_ANDROID
            returnValue = AndroidAdsManager.Call<bool>("hasInterstitial", AndroidManager.GetCurrentlyActivity());
#endif
            return returnValue;
        }

        /// <summary>
        /// 展示插屏广告
        /// </summary>
        /// <param name="scenes"></param>
        public void ShowInterstitial(string scenes)
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("showInterstitial", AndroidManager.GetCurrentlyActivity(), scenes);
#endif
        }

        /// <summary>
        /// 激励广告是否准备好
        /// </summary>
        /// <returns></returns>
        public bool IsAvailableRewardVideo()
        {
            bool returnValue = false;
#if UNITY_ANDROID
            returnValue = AndroidAdsManager.Call<bool>("hasRewardVideo", AndroidManager.GetCurrentlyActivity());
#endif
            return returnValue;
        }

        /// <summary>
        /// SSV播放激励广告
        /// </summary>
        public void ShowRewardVideoVerify(string customString)
        {
#if UNITY_ANDROID    
#endif
        }

        /// <summary>
        /// 展示激励广告
        /// </summary>
        public void ShowRewardVideo(string scenes)
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("showRewardVideo", AndroidManager.GetCurrentlyActivity(), scenes);
#endif
        }

        /// <summary>
        /// 获取广告ID
        /// </summary>
        /// <param name="id"></param>
        void GetIDCallback(string id)
        {
            onGetAdvertismentID?.Invoke(id);
        }

        /// <summary>
        /// 获取广告ID
        /// </summary>
        public string GetIOSIDFA()
        {
            return string.Empty;
        }

        /// <summary>
        /// 调用此函数，代表用户已经同意GDPR
        /// </summary>
        /// <param name="isAuthorization">false 展示非个性化广告</param>
        public void AgreeGDPR(bool isAuthorization)
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("agreeGDPR", isAuthorization);
#endif
#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 是否是COPPA 用户
        /// </summary>
        /// <param name="state"></param>
        public void AgreeCOPPA(bool state)
        {
#if UNITY_ANDROID
            AndroidAdsManager.Call("agreeCOPPA", state);
#endif
        }

        #region Native广告
        /// <summary>
        /// 加载原生广告
        /// </summary>
        public void LoadNative(double weight, double height)
        {
        }

        /// <summary>
        /// 原生广告是否准备好
        /// </summary>
        /// <returns></returns>
        public bool IsAvailableNative()
        {
            return false;
        }

        /// <summary>
        /// 展示原生广告
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void ShowNative(double x, double y)
        {

        }

        /// <summary>
        /// 隐藏原生广告
        /// </summary>
        public void HideNative()
        {
        }
        #endregion

        #region
        /// <summary>
        /// 用户级别数据返回
        /// </summary>
        public void ImpressionCallback(string data)
        {
            Debug.Log("用户级别的数据返回" + data);
            onImpressionDataCallback?.Invoke(data);
        }
        #endregion

        /// <summary>
        /// Android回调
        /// </summary>
        /// <param name="message">回调数据</param>
        public void Callback(string message)
        {
            switch (message)
            {
                case INIT_SUCCEED:
                    isInitAdsSucceed = true;
                    onInitAdsSucceed?.Invoke();
                    break;
                case INIT_FAIL:
                    isInitAdsSucceed = false;
                    onInitAdsFailed?.Invoke();
                    break;
                case SPLASH_REQUEST:
                    onSplashRequest?.Invoke();
                    break;
                case SPLASH_LOADED:
                    onSplashLoaded?.Invoke();
                    break;
                case SPLASH_FAILED:
                    onSplashLoadedFailed?.Invoke();
                    break;
                case SPLASH_IMPRESSION:
                    onSplashImpression?.Invoke();
                    break;
                case BANNER_IM:
                    onBannerImpression?.Invoke();
                    break;
                case BANNER_FAILED:
                    onBannerLoadedFailed?.Invoke();
                    break;
                case BANNER_CLICK:
                    onBannerClick?.Invoke();
                    break;
                case INTERSTITIAL_REQUESTING:
                    onInterstitialRequest?.Invoke();
                    break;
                case INTERSTITIAL_LOADED:
                    onInterstitialLoaded?.Invoke();
                    break;
                case INTERSTITIAL_FAILED:
                    onInterstitialLoadedFailed?.Invoke();
                    break;
                case INTERSTITIAL_OPEN:
                    onInterstitialOpen?.Invoke();
                    break;
                case INTERSTITIAL_CLICK:
                    onInterstitialClick?.Invoke();
                    break;
                case INTERSTITIAL_CLOSE:
                    onInterstitialClose?.Invoke();
                    break;
                case REWARD_REQUESTING:
                    onRewardRequest?.Invoke();
                    break;
                case REWARD_LOADED:
                    onRewardLoaded?.Invoke();
                    break;
                case REWARD_FAILED:
                    onRewardLoadFialed?.Invoke();
                    break;
                case REWARD_OPEN:
                    onRewardOpen?.Invoke();
                    break;
                case REWARD_PLAY_ERROR:
                    onRewardPlayError?.Invoke();
                    break;
                case REWARD_CLICK:
                    onRewardClick?.Invoke();
                    break;
                case REWARD_CLOSE:
                    onRewardInterrupt?.Invoke();
                    break;
                case REWARD_COMPLETE:
                    onRewardComplete?.Invoke();
                    break;

                case NATIVE_LOADED:
                    onNativeLoaded?.Invoke();
                    break;
                case NATIVE_FAILED:
                    onNativeLoadedFailed?.Invoke();
                    break;
                case NATIVE_OPEN:
                    onNativeOpen?.Invoke();
                    break;
                case NATIVE_CLICK:
                    onNativeClick?.Invoke();
                    break;
                case NATIVE_CLOSE:
                    onNativeClose?.Invoke();
                    break;
            }
        }
    }
}
