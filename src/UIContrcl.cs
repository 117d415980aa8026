using UnityEngine;
using Talmenix.ParentCenter;

/// <summary>
/// Shows the spare-cube and tip counts.
/// </summary>
public class UIContrcl : Singleton<UIContrcl>
{
	string addCubeText;
	string tipsText;
	Color tipsColor = Color.white;
	
	void Start()
	{
		Change();
		ChangeTipsColor();
	}
	
	public void Change()
	{
		addCubeText = "Spare cubes: " + StageManage.AddCubeCount;
		tipsText = "Tips: " + StageManage.TipsCubeCount;
	}
	
	/// <summary>
	/// The tip count turns grey when no tip is left.
	/// </summary>
	public void ChangeTipsColor()
	{
		tipsColor = StageManage.TipsCubeCount > 0 ? Color.white : Color.gray;
	}
	
	void OnGUI()
	{
		GUI.color = Color.white;
		GUI.Label(new Rect(0, Screen.height - 60, 300, 30), addCubeText);
		GUI.color = tipsColor;
		GUI.Label(new Rect(0, Screen.height - 30, 300, 30), tipsText);
	}
}
