/*
 * Reads the Unity player's current activity once, on first use of the class, and hands it or its
 * application context to Android bridge calls.
 */
using UnityEngine;
namespace PELRINO
{
    public class AndroidManager
    {
        private static AndroidJavaObject currentlyActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

        /// <summary>
        /// 获取当前Activtity对象
        /// </summary>
        /// <returns></returns>
        public static AndroidJavaObject GetCurrentlyActivity()
        {
            return currentlyActivity;
        }

        /// <summary>
        /// 获取上下文对象
        /// </summary>
        /// <returns></returns>
        public static AndroidJavaObject GetContext()
        {
            // Unlike the activity, the context is fetched from Java again on every call.
            return currentlyActivity.Call<AndroidJavaObject>("getApplicationContext");
        }
    }
}
