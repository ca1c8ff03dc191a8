/*
 * Checks what Analytics hands the Java side: a named event goes out with its dictionary as JSON,
 * an empty name or null dictionary makes no call, and loading the gaming scene tracks the product
 * name.
 */
using System.Collections.Generic;
using PELRINO;
using Xunit;

public class AnalyticsTests : PlayerTest
{
    [Fact]
    public void ThinkEventReachesJavaWithItsDictionaryAsJson()
    {
        Analytics.SetThinkTrackEvent("level_start", new Dictionary<string, object> { { "level", 3 } });

        Assert.Equal(new object[] { "level_start", "{\"level\":3}" }, Assert.Single(Java("logThinkingDataEvent")));
    }

    [Fact]
    public void EmptyNamesAndNullDictionariesSendNothing()
    {
        Analytics.SetThinkTrackEvent("");
        Analytics.SetThinkUser(null);
        Analytics.LogAdjustEvent(null);

        Assert.Empty(Java("logThinkingDataEvent"));
        Assert.Empty(Java("setThinkingDataUserProperty"));
        Assert.Empty(Java("logAdjustEvent"));
    }

    [Fact]
    public void GameStartTracksTheProductName()
    {
        Player.Load("gaming");

        // The second argument is the JSON, as the first test shows.
        Assert.Contains(Java("logThinkingDataEvent"), args => (string)args[1] == "{\"product_name\":\"emojilines\"}");
    }
}
