using UnityEngine;

namespace PELRINO
{
    /// <summary>
    /// 媒体类型
    /// </summary>
    public enum MediaType
    {
        Picture
    }

    /// <summary>
    /// 设备工具，Java通过UnitySendMessage回调gameObjectName上的callbackName
    /// </summary>
    public class CommonUtils
    {
#if UNITY_ANDROID
        private static AndroidJavaObject CommonUtilsInstance = new AndroidJavaClass("com.tapque.tools.CommonUtils").CallStatic<AndroidJavaObject>("getInstance");
#endif

        /// <summary>
        /// 震动
        /// </summary>
        public static void Vibrator(long milliseconds)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("vibrator", AndroidManager.GetCurrentlyActivity(), milliseconds);
#endif
        }

        /// <summary>
        /// 弹出Toast
        /// </summary>
        public static void ShowToast(string message)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("showToast", AndroidManager.GetCurrentlyActivity(), message);
#endif
        }

        /// <summary>
        /// 分享图片到instagram
        /// </summary>
        public static void ShareInstagram(string gameObjectName, string callbackName, string filePath)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("shareInstagram", AndroidManager.GetCurrentlyActivity(), gameObjectName, callbackName, filePath);
#endif
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        public static void SendEmail(string gameObjectName, string callbackName, string email, string subject, string content)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("sendEmail", AndroidManager.GetCurrentlyActivity(), gameObjectName, callbackName, email, subject, content);
#endif
        }

        /// <summary>
        /// 系统分享，分享文本时filePath为空字符串
        /// </summary>
        public static void ShareNative(string gameObjectName, string callbackName, string filePath, string content)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("shareNative", AndroidManager.GetCurrentlyActivity(), gameObjectName, callbackName, filePath, content);
#endif
        }

        /// <summary>
        /// 复制文本到剪切板
        /// </summary>
        public static void CopyTextToClipboard(string text)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("copyTextToClipboard", AndroidManager.GetCurrentlyActivity(), text);
#endif
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        public static bool CheckAndroidPermission(string permission)
        {
            bool returnValue = false;
#if UNITY_ANDROID
            returnValue = CommonUtilsInstance.Call<bool>("checkPermission", AndroidManager.GetCurrentlyActivity(), permission);
#endif
            return returnValue;
        }

        /// <summary>
        /// 请求权限
        /// </summary>
        public static void RequestAndroidPermission(string permission)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("requestPermission", AndroidManager.GetCurrentlyActivity(), permission);
#endif
        }

        /// <summary>
        /// 是否为刘海屏iPhone
        /// </summary>
        public static bool IsIphoneXAboveDivice()
        {
            bool returnValue = false;
#if UNITY_IOS
#endif
            return returnValue;
        }

        /// <summary>
        /// 保存图片或视频到相册
        /// </summary>
        public static void SaveMedia(string gameObjectName, string callbackName, string filePath, MediaType mediaType)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("saveMedia", AndroidManager.GetCurrentlyActivity(), gameObjectName, callbackName, filePath, (int)mediaType);
#endif
        }

        /// <summary>
        /// 打开应用商店，没有商店时下载apk
        /// </summary>
        public static void OpenAndroidAppStore(string packageName, string apkUrl)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("openAppStore", AndroidManager.GetCurrentlyActivity(), packageName, apkUrl);
#endif
        }

        /// <summary>
        /// 应用是否已安装
        /// </summary>
        public static bool IsAppInstall(string packageName)
        {
            bool returnValue = false;
#if UNITY_ANDROID
            returnValue = CommonUtilsInstance.Call<bool>("isAppInstall", AndroidManager.GetCurrentlyActivity(), packageName);
#endif
            return returnValue;
        }

        /// <summary>
        /// 获取清单文件中的渠道值
        /// </summary>
        public static string GetChannelName(string key)
        {
            string returnValue = string.Empty;
#if UNITY_ANDROID
            returnValue = CommonUtilsInstance.Call<string>("getChannelName", AndroidManager.GetCurrentlyActivity(), key);
#endif
            return returnValue;
        }

        /// <summary>
        /// 获取应用的版本名称
        /// </summary>
        public static string GetVerName()
        {
            string returnValue = string.Empty;
#if UNITY_ANDROID
            returnValue = CommonUtilsInstance.Call<string>("getVerName", AndroidManager.GetCurrentlyActivity());
#endif
            return returnValue;
        }

        /// <summary>
        /// 获取应用的版本号
        /// </summary>
        public static int GetVerCode()
        {
            int returnValue = 0;
#if UNITY_ANDROID
            returnValue = CommonUtilsInstance.Call<int>("getVerCode", AndroidManager.GetCurrentlyActivity());
#endif
            return returnValue;
        }

        /// <summary>
        /// 下载apk
        /// </summary>
        public static void DownLoadAndroidApk(string url)
        {
#if UNITY_ANDROID
            CommonUtilsInstance.Call("downloadApk", AndroidManager.GetCurrentlyActivity(), url);
#endif
        }

        /// <summary>
        /// 请求iOS相机权限
        /// </summary>
        public static void RequestAppleCameraPermission(string gameObjectName, string callbackName)
        {
#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 请求iOS相册权限
        /// </summary>
        public static void RequestAppleAlbumPermission(string gameObjectName, string callbackName)
        {
#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 请求iOS IDFA权限
        /// </summary>
        public static void RequestIDFAPermission(string gameObjectName, string callbackName)
        {
#if UNITY_IOS
#endif
        }
    }
}
