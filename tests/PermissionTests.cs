/*
 * Runs the request scene's permission flow: without the permission the panel waits for Agree,
 * which asks Java and moves to gaming; with it granted, Start goes straight to gaming; the link
 * buttons open pages and Disagree quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PermissionTests : PlayerTest
{
    [Fact]
    public void WithoutPermissionThePanelShowsAndAgreeRequestsItThenPlays()
    {
        Player.Load("request");
        Assert.True(Player.roots[0].GetComponent<RequestManager>().requestPanel_go.activeSelf);
        Assert.Empty(Java("RequestPermission"));

        Player.Frame("OnClickAgree");
        Assert.Single(Java("RequestPermission"));
        Assert.Equal("gaming", SceneManager.GetActiveScene().name);
        Assert.True(CanvasController.Instance);
    }

    [Fact]
    public void WithPermissionStartGoesStraightToGaming()
    {
        // A true answer for CkeckPermission makes the request scene see the permission as granted.
        AndroidJavaObject.answers["CkeckPermission"] = true;
        Player.Load("request");

        Assert.Equal("gaming", SceneManager.GetActiveScene().name);
        Assert.Empty(Java("RequestPermission"));
    }

    [Fact]
    public void LinksOpenAndDisagreeQuits()
    {
        Player.Load("request");
        Player.Frame("OnClickPrivacy");
        Player.Frame("OnClickProtocol");
        Player.Frame("OnClickDisagree");

        // Each link goes through Application.OpenURL and so shows in the log.
        Assert.Contains("OpenURL http://files.cdn-host.example/growth/lucky/lucky-privacy-notice.html", log.ToString());
        Assert.Contains("OpenURL http://files.cdn-host.example/growth/lucky/lucky-service-notice.html", log.ToString());
        Assert.Contains("Application.Quit", log.ToString());
    }
}
