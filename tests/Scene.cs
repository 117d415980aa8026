using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene and prefs are shared by all: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty prefs and a new run of the game, with standard output caught.
/// </summary>
public abstract class Scene : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly CultureInfo language = CultureInfo.CurrentUICulture;

    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        CubeID.isLoad = CubeID.isFirst = true;
        CubeID.IsGetTips = false;
        CubeID.currentClip = null;
        StageManage.TotalTipsCountIce = 0;
        Console.SetOut(Output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        CultureInfo.CurrentUICulture = language;
    }
}
