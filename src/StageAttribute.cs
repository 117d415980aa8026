using UnityEngine;
using Talmenix.ParentCenter;

public class StageAttribute : Singleton<StageAttribute>
{
	public int StageId;
	
	/// <summary>
	/// True once a zone (1 for stages 0 to 9, up to 4 for 30 to 39) has reached its tip cap.
	/// </summary>
	public bool HasTips(int zone)
	{
		return PlayerPrefs.HasKey("HasTips"+zone);
	}
}
