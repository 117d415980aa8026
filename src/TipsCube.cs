using UnityEngine;
using Talmenix.ParentCenter;

/// <summary>
/// Tip time: while it lasts, LightCubeCamera shows the lit cube above the blurred stage.
/// </summary>
public class TipsCube : Singleton<TipsCube>
{
	public bool IsTipsTime;
	public GameObject LightCubeCamera;
}
