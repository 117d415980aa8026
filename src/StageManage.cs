using UnityEngine;
using Talmenix.ParentCenter;

/// <summary>
/// The current stage and the counts that its taps change.
/// </summary>
public class StageManage : Singleton<StageManage>
{
	public StageAttribute Stage;
	
	public static int AddCubeCount;
	public static int WrongCubeCount;
	public static bool IsComplete;
	public static int TipsCubeCount;
	// The tip totals of the zones: stages 0 to 9, 10 to 19, 20 to 29 and 30 to 39.
	public static int TotalTipsCountIce;
	public static int TotalTipsCountForest;
	public static int TotalTipsCountShamo;
	public static int TotalTipsCountShilin;
	
	void Awake()
	{
		WrongCubeCount = 0;
		IsComplete = false;
		// Read back from where MoveLightEffect stores it.
		TipsCubeCount = PlayerPrefs.GetInt("Tips");
	}
}
