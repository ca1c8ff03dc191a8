/*
 * Delays an action: Schedule starts a coroutine on the given MonoBehaviour, which yields a
 * WaitForSeconds for the given time and then invokes the action once.
 */
using System;
using System.Collections;
using UnityEngine;

namespace PELRINO
{
    /// <summary>
    /// 延时执行
    /// </summary>
    public class TimerSchedule
    {
        /// <summary>
        /// 在behaviour上等待seconds秒后执行action
        /// </summary>
        public static void Schedule(MonoBehaviour behaviour, float seconds, Action action)
        {
            behaviour.StartCoroutine(Wait(seconds, action));
        }

        static IEnumerator Wait(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }
}
