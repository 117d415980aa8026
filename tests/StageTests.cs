/*
 * Plays stages through Player: each test builds a stage from its number, the shape's cube IDs, the
 * example's IDs and a spare-cube count, then taps, sings or waits and checks statics, prefs, drawn
 * text and output. Scene resets engine, prefs and statics first, so counts and once-per-run
 * prompts start over. Tapping a cube the example lacks is right; tapping one it holds is wrong.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Scene
{
    static readonly int[] FourCubes = { 1, 2, 3, 4 };
    static readonly int[] TwoExamples = { 1, 2 };
    static readonly Vector3 Up = new Vector3(0f, 1f, 0f);

    /// <summary>
    /// Finds a cube by object name among the shape's direct children; First throws when none
    /// matches.
    /// </summary>
    static CubeID Cube(string id) => Player.Shape.Cast<Transform>().First(cube => cube.name == id).GetComponent<CubeID>();

    [Fact]
    public void StageZeroPlaysTheFirstPromptOncePerRunAndEachCubeShowsTheBanner()
    {
        Player.Build(0, new[] { 1, 2, 3 }, new[] { 1 }, 0);
        string output = Output.ToString();
        Assert.Equal("1．小朋友，动动脑筋让这两个方块变成一样吧！", CubeID.currentClip.name);
        // Exactly one output line carries the first prompt though three cubes are built, while
        // each cube shows one banner.
        Assert.Single(output.Split('\n'), line => line.StartsWith("sound: 1．"));
        Assert.Equal(3, output.Split('\n').Count(line => line.Contains("banner ad at TOP_CENTER")));
    }

    [Fact]
    public void StageTwoPlaysTheSecondPromptAndTurnsBothShapes()
    {
        Player.Build(2, new[] { 1, 2 }, new[] { 1 }, 0);
        Player.Wait(6.1f);
        Assert.Contains("sound: 3.小朋友", Output.ToString());
        // Comparing where Up lands, not the quaternions, lets q and -q or angles a whole turn
        // apart count as the same turn.
        Vector3 turned = Quaternion.Euler(-27f, 1480f, 0f) * Up;
        Assert.True(Player.Shape.rotation * Up == turned);
        Assert.True(ChongHe.Instance.exampleCubeobj.rotation * Up == turned);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void NoPromptPlaysInKorean(int stage)
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        Player.Build(stage, new[] { 1, 2 }, new[] { 1 }, 0);
        Assert.DoesNotContain("sound:", Output.ToString());
    }

    [Fact]
    public void RightTapsBreakCubesUntilOnlyTheExamplesAreLeftAndTheStageIsWon()
    {
        // Cubes 3 and 4 are missing from the example, so both taps are right; once only 1 and 2
        // remain the stage is won.
        Player.Build(2, FourCubes, TwoExamples, 0);
        Player.Tap("3");
        Assert.Equal(new object[] { 1, 2, 4 }, CubeManege.AllCubeID.ToArray());
        Assert.DoesNotContain(CubeManege.AllCubeObj.Cast<GameObject>(), cube => cube.name == "3");
        Assert.False(StageManage.IsComplete);
        Player.Tap("4");
        Assert.True(StageManage.IsComplete);
        Assert.True(Success.Instance.SuccessUI.activeSelf);
        Assert.False(Fail.Instance.FailUI.activeSelf);
    }

    [Fact]
    public void OnStageZeroTappedCubesStayInAllCubeObjWhileTheWinCountsIds()
    {
        // On stage 0 the tapped object stays in AllCubeObj, yet the win still comes from the ID
        // list.
        Player.Build(0, new[] { 1, 2 }, new[] { 1 }, 0);
        Player.Tap("2");
        Assert.Equal(2, CubeManege.AllCubeObj.Count);
        Assert.True(Success.Instance.SuccessUI.activeSelf);
    }

    [Fact]
    public void ARightTapFromStageTwoMayEarnATipThatFliesToTheTipsButton()
    {
        UnityEngine.Random.InitState(0); // the coin comes up 1: a tip is offered
        Player.Build(2, FourCubes, TwoExamples, 0);
        Player.Tap("3");
        Player.Wait(1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Tips"));
        Assert.True(UiEffect.Instance.ButtonLight.activeSelf);
        Assert.Contains("Tips: 1", Engine.Drawn);
    }

    /// <summary>
    /// Rows give stage, expected tip cap and zone: stage 15 presets Tips to 4, and after a right
    /// tap TipsCubeCount stays 4 while zone 2 is flagged.
    /// </summary>
    [Theory]
    [InlineData(5, 2, 1)]
    [InlineData(15, 4, 2)]
    [InlineData(25, 7, 3)]
    [InlineData(35, 10, 4)]
    public void AtItsCapAZoneIsFlaggedAndNoTipFlies(int stage, int cap, int zone)
    {
        PlayerPrefs.SetInt("Tips", cap);
        UnityEngine.Random.InitState(0);
        Player.Build(stage, FourCubes, TwoExamples, 0);
        Player.Tap("3");
        Player.Wait(1f);
        Assert.Equal(cap, StageManage.TipsCubeCount);
        Assert.True(StageAttribute.Instance.HasTips(zone));
    }

    /// <summary>
    /// Stage 2 lies in zone 1: with HasTips1 unset its total of 3 joins the one earned tip, 3 + 1 =
    /// 4; with it set only that tip counts.
    /// </summary>
    [Theory]
    [InlineData(false, 4)]
    [InlineData(true, 1)]
    public void TheZonesTipTotalIsAddedOnlyWhileItsFlagIsUnset(bool flagged, int tips)
    {
        StageManage.TotalTipsCountIce = 3;
        if (flagged) PlayerPrefs.SetInt("HasTips1", 1);
        UnityEngine.Random.InitState(0);
        Player.Build(2, FourCubes, TwoExamples, 0);
        Player.Tap("3");
        Player.Wait(1f);
        Assert.Equal(tips, StageManage.TipsCubeCount);
    }

    [Fact]
    public void AWrongTapSpendsASpareCubeAndWithNoneLeftFailsTheStage()
    {
        // One spare: the first wrong tap spends it and counts a wrong cube; the second, with none
        // left, fails the stage and shrinks that cube to zero.
        Player.Build(2, FourCubes, TwoExamples, 1);
        Player.Tap("1");
        Assert.Equal(0, StageManage.AddCubeCount);
        Assert.Equal(1, StageManage.WrongCubeCount);
        Assert.Contains("Spare cubes: 0", Engine.Drawn);
        Assert.False(StageManage.IsComplete);
        Player.Tap("2");
        Assert.True(StageManage.IsComplete);
        Assert.True(Fail.Instance.FailUI.activeSelf);
        Assert.True(Cube("2").transform.localScale == Vector3.zero);
    }

    [Fact]
    public void ATapOnTheLitCubeEndsTipTime()
    {
        Player.Build(2, FourCubes, TwoExamples, 0);
        CubeID lit = Cube("3");
        // Tip time is set up by hand here; the tap should end it, switch off camera and blur and
        // return the cube to layer 0.
        lit.IceMaterial.layer = LayerMask.NameToLayer("lightCube");
        TipsCube.Instance.IsTipsTime = true;
        TipsCube.Instance.LightCubeCamera.SetActive(true);
        UiEffect.Instance.TipsBlur.SetActive(true);
        Player.Tap("3");
        Assert.False(TipsCube.Instance.IsTipsTime);
        Assert.False(TipsCube.Instance.LightCubeCamera.activeSelf);
        Assert.False(UiEffect.Instance.TipsBlur.activeSelf);
        Assert.Equal(0, lit.IceMaterial.layer);
    }

    [Fact]
    public void SingShowsTheMatchingCubesSignTurnedAndLeavesTheCubeAsItWas()
    {
        Player.Build(0, new[] { 1, 2 }, new[] { 1 }, 0);
        // RotaX 1 shows as a quarter turn about X on top of the shape's rotation, while the cube
        // itself keeps the shape's rotation.
        Player.Shape.rotation = Quaternion.Euler(-27f, 40f, 0f);
        Player.Sing(new SingAttribute { ID = 1, RotaX = 1, RotaY = 0 });
        Assert.True(Cube("1").SingObj.activeSelf);
        Assert.False(Cube("2").SingObj.activeSelf);
        Assert.True(Cube("1").SingObj.transform.rotation * Up == Player.Shape.rotation * (Quaternion.Euler(90f, 0f, 0f) * Up));
        Assert.True(Cube("1").transform.rotation * Up == Player.Shape.rotation * Up);
    }
}
