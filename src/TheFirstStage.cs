/*
 * Holds a finger-hint object and hides it on HideShouzhi.
 */
using UnityEngine;
using Talmenix.ParentCenter;

public class TheFirstStage : Singleton<TheFirstStage>
{
	// The finger hint.
	public GameObject Shouzhi;
	
	public void HideShouzhi()
	{
		Shouzhi.SetActive(false);
	}
}
