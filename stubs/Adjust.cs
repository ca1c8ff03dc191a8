// Stand-in for the Adjust SDK's Unity wrapper (com.adjust.sdk): no attribution service here; it logs what the app hands it.
using UnityEngine;

namespace com.adjust.sdk
{
    public class Adjust
    {
        public static Adjust instance = new Adjust();

        public void InitAdjustWithDeepConversion(string appToken, long secretId, long info1, long info2, long info3, long info4, bool production, string channelTrack)
        {
            Debug.Log("Adjust init " + string.Join(", ", appToken, secretId, info1, info2, info3, info4, production, channelTrack));
        }
    }
}
