/*
 * Shows failure by turning on its FailUI object.
 */
using UnityEngine;
using Talmenix.ParentCenter;

public class Fail : Singleton<Fail>
{
	public GameObject FailUI;
	
	public void GameFail()
	{
		FailUI.SetActive(true);
	}
}
