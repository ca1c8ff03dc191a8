// The scenes the code loads, built in code with the fields a Unity scene would set: scenes are not written here.
using System;
using System.IO;
using PELRINO;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Builds the named scene's objects. A name with no matching case builds nothing, and matching
    /// is case-sensitive, so "Request" would build nothing.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "request": Request(); break;
            case "gaming": Gaming(); break;
            case "Main": Root<Main>("Main"); break;
            case "CommonUtilsSample": Root<CommonUtilsSample>("CommonUtilsSample"); break;
            // "SplashAdSample", "KKAnalyticsSample", "AnalyticsSample": their scripts are not here, the scene stays empty
        }
    }

    /// <summary>
    /// Makes a GameObject, optionally under the parent's transform. With worldPositionStays false,
    /// localPosition stays at zero, so the node sits on its parent's position. With active false,
    /// the node and anything later placed under it are inactive in the hierarchy.
    /// </summary>
    static GameObject Node(string name, Component parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent)
            go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Component parent = null) where T : Component, new() => Node(name, parent).AddComponent<T>();

    /// <summary>
    /// Only objects made this way go into Player.roots; children made by Node or Add are reached
    /// through their parents' transforms.
    /// </summary>
    static T Root<T>(string name) where T : Component, new()
    {
        var component = Add<T>(name);
        Player.roots.Add(component.gameObject);
        return component;
    }

    /// <summary>
    /// Panels start fully transparent (alpha 0), so each panel is unseen until its alpha is raised.
    /// </summary>
    static CanvasGroup Panel(string name, Component parent)
    {
        var panel = Add<CanvasGroup>(name, parent);
        panel.alpha = 0;
        return panel;
    }

    // the app's first scene
    static void Request()
    {
        var request = Root<RequestManager>("RequestManager");
        request.requestPanel_go = Node("RequestPanel", request);
        Root<AdsManager>("AdsManager");
        var fake = Root<FakeAds>("FakeAds");
        // The four ad views start inactive, and CountTime sits under RewardVideo, so it shows only
        // when that view is active.
        fake.TopBanner = Node("TopBanner", fake, false);
        fake.BottomBanner = Node("BottomBanner", fake, false);
        fake.Interstitial = Node("Interstitial", fake, false);
        fake.RewardVideo = Node("RewardVideo", fake, false);
        fake.rewardVideoCountTimeText = Add<Text>("CountTime", fake.RewardVideo.transform);
    }

    static void Gaming()
    {
        // The camera sits 10 units behind the z 0 plane.
        Root<Camera>("Main Camera").transform.localPosition = new Vector3(0, 0, -10);
        var sound = Root<AudioSource>("SoundController").gameObject.AddComponent<SoundController>();
        // The clips hold no sound data, only names.
        sound.btnSound = new AudioClip { name = "btn" };
        sound.wrongSound = new AudioClip { name = "wrong" };
        sound.winSound = new AudioClip { name = "win" };

        var canvas = Root<CanvasController>("Canvas");
        // Level data comes from levels.txt in the program's base directory; File.ReadAllText
        // throws if the file is missing, so building this scene fails.
        canvas.levelsAsset = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.txt")));
        canvas.levelTitle = Add<Text>("LevelTitle", canvas);
        canvas.buttonSkip = Node("ButtonSkip", canvas);
        canvas.gameWinUI = Panel("GameWin", canvas);
        canvas.gameLoseUI = Panel("GameLose", canvas);
        canvas.gameSettingUI = Panel("GameSetting", canvas);
        canvas.line = Add<LineRenderer>("Line", canvas);
        canvas.dottedLine = Add<LineRenderer>("DottedLine", canvas);
        canvas.imageX = Add<Image>("ImageX", canvas.gameLoseUI);
        canvas.btnRestart = Add<CanvasGroup>("ButtonRestart", canvas.gameLoseUI);
        canvas.winIcon = Add<Image>("WinIcon", canvas.gameWinUI);
        canvas.buttonNext = Add<CanvasGroup>("ButtonNext", canvas.gameWinUI);
        canvas.triParticle = Add<ParticleSystem>("TriParticle", canvas.gameWinUI);
        canvas.starParticle = Add<ParticleSystem>("StarParticle", canvas.gameWinUI);

        // Built without Root, so it is not in Player.roots; the canvas only gets it as
        // levelStuffLinesPrefab, with the cell below as that prefab's selectContainerPrefab.
        var grid = Add<GridLayoutGroup>("LevelStuffLines");
        grid.constraintCount = 2;
        grid.spacing = new Vector2(300, 200);
        canvas.levelStuffLinesPrefab = grid.gameObject.AddComponent<LevelStuffLines>();
        var cell = Add<YaSelectContainer>("YaSelectContainer");
        cell.emojiText = Add<Text>("Emoji", cell);
        cell.selectMark = Node("Select", cell);
        // The line anchors sit 50 units left and right of the cell's centre, 100 apart.
        cell.leftPoint = Node("LeftPoint", cell).transform;
        cell.leftPoint.localPosition = new Vector3(-50, 0, 0);
        cell.rightPoint = Node("RightPoint", cell).transform;
        cell.rightPoint.localPosition = new Vector3(50, 0, 0);
        canvas.levelStuffLinesPrefab.selectContainerPrefab = cell;

        var paint = Root<PaintPanel>("PaintPanel");
        paint.line = Add<LineRenderer>("PaintLine", paint);
        paint.line.startWidth = 0.5f;
        paint.line.gameObject.AddComponent<PolygonCollider2D>();
        paint.levelStuff = Add<LevelStuff>("LevelStuff", paint);
        // The target is a 4 by 4 box centred on LevelStuff, reaching 2 units each way.
        paint.levelStuff.drawCollider = Add<BoxCollider2D>("Target", paint.levelStuff);
        paint.levelStuff.drawCollider.size = new Vector2(4, 4);
        paint.levelStuff.sp1 = Add<SpriteRenderer>("Sp1", paint.levelStuff);
        paint.levelStuff.sp2 = Add<SpriteRenderer>("Sp2", paint.levelStuff);
        // The obstacle is a default 1 by 1 box on layer 11 at x 4, spanning 3.5 to 4.5, so it does
        // not touch the target box, which ends at x 2.
        var obstacle = Add<BoxCollider2D>("Obstacle", paint.levelStuff);
        obstacle.gameObject.layer = 11;
        obstacle.transform.localPosition = new Vector3(4, 0, 0);
    }
}
