/*
 * Simulates ads in the Unity editor by switching the banner, interstitial and reward video objects
 * on and off and firing the matching AdsManager delegates directly, without going through
 * Callback. Closing the interstitial or the reward video schedules its loaded delegate after a
 * random delay. A countdown coroutine sets isCompleteWatchRewardVideo, and closing the video reads
 * that flag to choose between the complete and interrupt delegates.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace PELRINO
{
    /// <summary>
    /// Unity编辑器内模拟广告
    /// </summary>
    public class FakeAds : MonoBehaviour
    {
        public static FakeAds instance;

        public GameObject TopBanner;
        public GameObject BottomBanner;
        /// <summary>
        /// 模拟插屏广告
        /// </summary>
        public GameObject Interstitial;
        /// <summary>
        /// 模拟激励广告视频
        /// </summary>
        public GameObject RewardVideo;
        /// <summary>
        /// 激励广告观看剩余时间
        /// </summary>
        public Text rewardVideoCountTimeText;
        /// <summary>
        /// 激励视频广告观看时长
        /// </summary>
        public int rewardVideoTimeLength = 5;
        bool isStop;
        public bool isCompleteWatchRewardVideo;

        /// <summary>
        /// Only the first FakeAds to run Start becomes instance; any later copies still run but are
        /// not reached through it.
        /// </summary>
        private void Start()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        /// <summary>
        /// 展示banner广告
        /// </summary>
        public void ShowBanner(bool top = false)
        {
            if (top)
            {
                TopBanner.SetActive(true);
            }
            else
            {
                BottomBanner.SetActive(true);
            }
            AdsManager.instance.onBannerImpression();
        }

        /// <summary>
        /// 隐藏banner广告
        /// </summary>
        public void HideBanner()
        {
            // Each banner is checked on its own, so if both were shown, both are hidden.
            if (TopBanner.activeInHierarchy)
            {
                TopBanner.SetActive(false);
            }
            if (BottomBanner.activeInHierarchy)
            {
                BottomBanner.SetActive(false);
            }
        }

        /// <summary>
        /// 展示模拟插屏广告
        /// </summary>
        public void ShowInterstitial()
        {
            Interstitial.SetActive(true);
            AdsManager.instance.onInterstitialOpen();
        }

        /// <summary>
        /// 关闭模拟插屏广告
        /// </summary>
        public void OnCloseInterstitial()
        {
            Interstitial.SetActive(false);
            AdsManager.instance.onInterstitialClose();
            // Random.Range with int arguments excludes the upper bound, so the delay is an integer
            // from 0 to 9.
            TimerSchedule.Schedule(this, Random.Range(0, 10), () =>
            {
                AdsManager.instance.onInterstitialLoaded();
            });
        }

        /// <summary>
        /// 展示模拟奖励视频
        /// </summary>
        public void ShowRewardVideo()
        {
            RewardVideo.SetActive(true);
            AdsManager.instance.onRewardOpen();
            StartCoroutine(StartCountDownTime()); // 开始计时倒计时
        }

        /// <summary>
        /// 视屏观看剩余时间
        /// </summary>
        private IEnumerator StartCountDownTime()
        {
            isCompleteWatchRewardVideo = false;
            int time = rewardVideoTimeLength;
            // With rewardVideoTimeLength 5, the text shows 5, 4, 3, 2, 1 about a second apart, and
            // the loop ends with time at 0.
            while (time > 0)
            {
                if (isStop)
                {
                    yield return null;
                }

                rewardVideoCountTimeText.text = time.ToString();
                time--;
                yield return new WaitForSeconds(1);
            }

            /*视频观看结束*/
            if (time == 0)
            {
                rewardVideoCountTimeText.text = "";
                isCompleteWatchRewardVideo = true;
            }
        }

        /// <summary>
        /// 关闭模拟视频广告
        /// </summary>
        public void OnClickCloseRewardVideo()
        {
            RewardVideo.SetActive(false);
            // Closing before the countdown has set the completion flag counts as an interrupt.
            isStop = !isCompleteWatchRewardVideo;
            if (isStop) // 中断
            {
                AdsManager.instance.onRewardInterrupt();
            }
            else // 完成
            {
                AdsManager.instance.onRewardComplete();
            }

            TimerSchedule.Schedule(this, Random.Range(0, 10), () =>
            {
                AdsManager.instance.onRewardLoaded();
            });
        }
    }
}
