using System.Collections.Generic;
using UnityEngine;

namespace PELRINO
{
    /// <summary>
    /// 统计工具
    /// </summary>
    public class Analytics
    {
        #region 首先行调用订阅号Android/IOS
#if UNITY_ANDROID
        private static AndroidJavaObject AnalyticsInstance = new AndroidJavaClass("com.tapque.analytics.Analytics").CallStatic<AndroidJavaObject>("instance");
#endif
        /// <summary>
        /// 上传Adjust用户数据
        /// </summary>
        public static void UploadAdjustUserDataToServer(string gameObjectName, string gameObjectFuncName)
        {
            Debug.Log("上传Adjust用户信息到服务端:");
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("uploadAdjustUserDataToServer", gameObjectName, gameObjectFuncName);
            }
#endif

#if UNITY_IOS
#endif
        }
        #endregion

        #region [Adjust]

        /// <summary>
        /// 统计Adjust
        /// </summary>
        /// <param name="eventToken"></param>
        public static void LogAdjustEvent(string eventToken)
        {
            if (string.IsNullOrEmpty(eventToken)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("logAdjustEvent", eventToken);
            }
#endif

#if UNITY_IOS
#endif
        }
        #endregion

        #region [热云]

        /// <summary>
        /// 统计热云事件
        /// </summary>
        /// <param name="eventToken"></param>
        public static void LogReYunEvent(string eventToken)
        {
            if (string.IsNullOrEmpty(eventToken)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setTrackingEvent", eventToken);
            }
#endif

#if UNITY_IOS
#endif
        }
        #endregion

        #region AdjustRevenueEvent
        /// <summary>
        /// 统计Adjust流水
        /// </summary>
        /// <param name="eventToken"></param>
        public static void LogAdjustRevenueEvent(string eventToken, double prices, string currency)
        {
            if (string.IsNullOrEmpty(eventToken)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("logAdjustRevenueEvent", eventToken, prices, currency);
            }
#endif

#if UNITY_IOS
#endif
        }
        #endregion

        #region ReYunRevenueEvent

        /// <summary>
        /// 统计热云流水
        /// </summary>
        /// <param name="transitionID"></param>
        public static void LogReYunRevenueEvent(string transitionID, double prices, string currency, string payType)
        {
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("logReYunRevenue", transitionID, payType, currency, prices);
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 热云注册事件
        /// </summary>
        /// <param name="account"></param>
        public static void LogReYunRegisterEvent(string account)
        {
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("logReYunRegister", account);
            }
#endif
        }
        #endregion


        /// <summary>
        /// 记录数数事件
        /// </summary>
        /// <param name="eventName"></param>
        public static void SetThinkTrackEvent(string eventName, Dictionary<string, object> dict = null)
        {
            if (string.IsNullOrEmpty(eventName)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("logThinkingDataEvent", eventName, Json.Serialize(dict));
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 获取ThinkingDataDistinctId
        /// </summary>
        /// <returns></returns>
        public static string getThinkDataDistinctId()
        {
            string returnValue = string.Empty;
#if UNITY_ANDROID
            returnValue = AnalyticsInstance.Call<string>("getThinkingDataDistinctId");
#endif
            return returnValue;
        }

        /// <summary>
        /// 设置设备ID
        /// </summary>
        /// <param name="vistorName"></param>
        public static void SetThinkVistorID(string vistorName)
        {
            if (string.IsNullOrEmpty(vistorName)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataVisitorID", vistorName);
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 设置登陆ID
        /// </summary>
        /// <param name="loginID"></param>
        public static void SetThinkLoginID(string loginID)
        {
            if (string.IsNullOrEmpty(loginID)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataUserID", loginID);
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 用户登出
        /// </summary>
        public static void SetThinkLogout()
        {
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataLogout");
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 设置用户的的公共属性
        /// </summary>
        public static void SetThinkSuperProperties(Dictionary<string, object> dict)
        {
            if (dict == null) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataUserSuperProperty", Json.Serialize(dict));
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 取消用户的某个公共属性。
        /// </summary>
        /// <param name="propertiesName"></param>
        public static void UnsetThinkProperties(string propertiesName)
        {
            if (string.IsNullOrEmpty(propertiesName)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("unSetThinkingDataUserSuperProperty", propertiesName);
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 事件时长统计接口
        /// </summary>
        /// <param name="timeEventName"></param>
        public static void SetThinkTimeTrackEvent(string timeEventName)
        {
            if (string.IsNullOrEmpty(timeEventName)) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("logThinkingDataTimeEvent", timeEventName);
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 设置用户属性。
        /// </summary>
        /// <param name="dict"></param>
        public static void SetThinkUser(Dictionary<string, object> dict)
        {
            if (dict == null) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataUserProperty", Json.Serialize(dict));
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 设置用户属性
        /// </summary>
        /// <param name="dict"></param>
        public static void SetThinkUserOnce(Dictionary<string, object> dict)
        {
            if (dict == null) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataUserOnce", Json.Serialize(dict));
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 用户属性是一个数值类型，可进行累加操作
        /// </summary>
        /// <param name="dict"></param>
        public static void SetThinkUserAdd(Dictionary<string, object> dict)
        {
            if (dict == null) return;
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("setThinkingDataUserAdd", Json.Serialize(dict));
            }
#endif

#if UNITY_IOS
#endif
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public static void DeleteThinkUser()
        {
#if UNITY_ANDROID
            if (AnalyticsInstance != null)
            {
                AnalyticsInstance.Call("deleteThinkingDataUser");
            }
#endif

#if UNITY_IOS
#endif
        }
        /// <summary>
        /// 验证收据-支持自订阅
        /// </summary>
        /// <param name="original_transactionID"></param>
        /// <param name="purchase_point"></param>
        public static void ValidateReceiptToServer(string original_transactionID, string purchase_point)
        {

        }
        /// <summary>
        ///验证收据-自定义服务端
        /// </summary>
        /// <param name="url"></param>
        /// <param name="product_id"></param>
        /// <param name="sku_id"></param>
        /// <param name="transaction_id"></param>
        /// <param name="receipt"></param>
        /// <param name="purchase_point"></param>
        /// <param name="ext"></param>
        public static void ValidateReceiptToServer(string url, string product_id, string sku_id, string transaction_id, string receipt, string purchase_point, string ext)
        {
        }

    }
}
