/*
 * Sends a single "game_start" event through Analytics.SetThinkTrackEvent, whose only property is
 * "product_name", set to the given name.
 */
using System.Collections.Generic;

namespace PELRINO
{
    /// <summary>
    /// 数数统计事件
    /// </summary>
    public class TGAEvent
    {
        /// <summary>
        /// 游戏开始时记录产品名称
        /// </summary>
        public static void TrackProductNameEvent(string productName)
        {
            Analytics.SetThinkTrackEvent("game_start", new Dictionary<string, object> { { "product_name", productName } });
        }
    }
}
