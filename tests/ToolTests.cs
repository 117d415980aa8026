/*
 * Checks the debug overlay, the developer screen, the sprite tweener, the recommended-app data and
 * the singleton base against the fake engine. Engine.Frame draws a frame and Engine.Drawn holds
 * the text drawn in it, the overlay putting its newest entry first; console output is caught by
 * Scene.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolTests : Scene
{
    [Fact]
    public void EachLogKindIsDrawnNewestFirst()
    {
        // A new matrix is all zeros, so only its first row starts with 1.00; title and four rows
        // take indices 0 to 4, leaving the three older logs at 5 to 7.
        var matrix = new Matrix4x4();
        matrix[0, 0] = 1f;
        GUIDebuger.Log("one");
        GUIDebuger.LogWarning("two");
        GUIDebuger.LogTagMessage("three", "tag", Color.white);
        GUIDebuger.LogMatrix4x4("four", matrix, Color.white);
        Engine.Frame();
        Assert.Equal("four", Engine.Drawn[0]);
        Assert.StartsWith("1.00 ", Engine.Drawn[1]);
        Assert.Equal(new[] { "tag:,three", "two", "one" }, Engine.Drawn.GetRange(5, 3));
    }

    [Fact]
    public void TheOverlayKeeps34EntriesAndClearEmptiesIt()
    {
        // Forty logs but only 34 drawn: the six oldest, entries 0 to 5, are dropped.
        for (int i = 0; i < 40; i++) GUIDebuger.Log("entry " + i);
        Engine.Frame();
        Assert.Equal(34, Engine.Drawn.Count);
        Assert.Equal("entry 39", Engine.Drawn[0]);
        GUIDebuger.Clear();
        Engine.Frame();
        Assert.Empty(Engine.Drawn);
    }

    [Fact]
    public void ASceneChangeClearsTheOverlayOnlyWhenClearOnSceneChangeIsSet()
    {
        GUIDebuger.Log("kept");
        // Scene changes leave the overlay alone until ClearOnSceneChange is turned on below.
        Engine.LoadLevel(1);
        Engine.Frame();
        Assert.Equal(new[] { "kept" }, Engine.Drawn);
        ((GUIDebuger)UnityEngine.Object.FindObjectOfType(typeof(GUIDebuger))).ClearOnSceneChange = true;
        Engine.LoadLevel(2);
        Engine.Frame();
        Assert.Empty(Engine.Drawn);
    }

    [Fact]
    public void ACallBackAndAListenedObjectAreReadAgainAtEachDraw()
    {
        int draws = 0;
        var text = new StringBuilder("a");
        // Both are read at draw time: after two frames the callback has run twice and the builder
        // shows its later text.
        GUIDebuger.ListenCallBack("draws", () => ++draws, Color.white);
        GUIDebuger.DebugObject("text", text, Color.white);
        Engine.Frame();
        text.Append("b");
        Engine.Frame();
        Assert.Equal(new[] { "text:ab", "draws:2" }, Engine.Drawn);
    }

    [Fact]
    public void AClickOnTheDeveloperScreenReachesTheSdkAndLogsItsAnswer()
    {
        // The SDK's answer follows the UI culture, so de-DE logs de.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        new GameObject("Test", typeof(Test));
        Engine.Click("GetLanguage");
        Engine.Frame();
        Assert.EndsWith("de" + Environment.NewLine, Output.ToString());
    }

    [Fact]
    public void TheWebViewCallsTalmenixWebViewCallBackBack()
    {
        new GameObject("Test", typeof(Test));
        // The button's web view answers by calling its callback, whose name ends the output.
        Engine.Click("AddTalmenixWebView");
        Engine.Frame();
        Assert.EndsWith("TalmenixWebViewCallBack" + Environment.NewLine, Output.ToString());
    }

    [Fact]
    public void SpritesSwapAtTheIntervalUntilStopWhileThePositionGoesToAndFro()
    {
        Player.Build(0, new[] { 1 }, new[] { 1 }, 0);
        Image image = Player.Tweener.GetComponent<Image>();
        // After 1.1 s the sprite has swapped once; after Stop it holds Frame2 while the move
        // carries on.
        Player.Wait(1.1f);
        Assert.Equal("Frame2", image.sprite.name);
        Player.Tweener.Stop();
        Vector3 position = Player.Tweener.transform.position;
        Player.Wait(2f);
        Assert.Equal("Frame2", image.sprite.name);
        Assert.True(Player.Tweener.transform.position.y < position.y); // past the end and on its way back
    }

    [Fact]
    public void TheLoopingMoveEndsWithItsObject()
    {
        Player.Build(0, new[] { 1 }, new[] { 1 }, 0);
        UnityEngine.Object.Destroy(Player.Tweener.gameObject);
        // Once the object is gone the looping move writes nothing naming its target.
        Player.Wait(0.1f);
        Assert.DoesNotContain("target", Output.ToString());
    }

    [Fact]
    public void TheRecommendedAppsLoadOnceFromResourcesAndDisposeUnloadsThem()
    {
        BusLocalRecommendData data = BusLocalRecommendData.Instance;
        // The asset holds one entry; repeat calls return the cached instance until Dispose, after
        // which a new load yields another object.
        Assert.Equal("", Assert.Single(data.DataList).APPKey);
        Assert.Same(data, BusLocalRecommendData.Instance);
        BusLocalRecommendData.Dispose();
        Assert.NotSame(data, Resources.Load<BusLocalRecommendData>("Bus/Scriptable/LocalRecommend"));
    }

    [Fact]
    public void SingletonFindsTheScenesObjectCachesItAndForgetsItOnceDestroyed()
    {
        Fail first = new GameObject("Fail", typeof(Fail)).GetComponent<Fail>();
        // Instance finds the scene's Fail and caches it, even once deactivated; a frame lets
        // Destroy take effect, after which a new Fail is found.
        Assert.Same(first, Fail.Instance);
        first.gameObject.SetActive(false);
        Assert.Same(first, Fail.GetInstance<Fail>());
        UnityEngine.Object.Destroy(first.gameObject);
        Engine.Frame();
        Fail second = new GameObject("Fail", typeof(Fail)).GetComponent<Fail>();
        Assert.Same(second, Fail.Instance);
    }
}
