using UnityEngine;
using Talmenix.ParentCenter;

public class Success : Singleton<Success>
{
	public GameObject SuccessUI;
	
	/// <summary>
	/// Turns the finished shape round in two seconds and shows success.
	/// </summary>
	public void StartRota(Transform shape)
	{
		iTween.RotateTo(shape.gameObject, new Vector3(0f, 180f, 0f), 2);
		SuccessUI.SetActive(true);
	}
}
