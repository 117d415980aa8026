/*
 * Holds a finger-hint object; both HideShouzhi and HideShouzhiEveryStage deactivate it.
 */
using UnityEngine;
using Talmenix.ParentCenter;

public class TheFourStage : Singleton<TheFourStage>
{
	// The finger hint.
	public GameObject Shouzhi;
	
	public void HideShouzhi()
	{
		Shouzhi.SetActive(false);
	}
	
	public void HideShouzhiEveryStage()
	{
		HideShouzhi();
	}
}
