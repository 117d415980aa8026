using UnityEngine;
using System.Collections;
using Talmenix.ParentCenter;

public class AddCubeButton : Singleton<AddCubeButton>
{
	/// <summary>
	/// A spare cube travels from this button to the tapped cube in half a second.
	/// </summary>
	public void AddCubeMove(Transform target)
	{
		StartCoroutine(Move(new GameObject("SpareCube"), target));
	}
	
	IEnumerator Move(GameObject cube, Transform target)
	{
		float time = 0f;
		while(time < 1f)
		{
			time += Time.deltaTime * 2;
			cube.transform.position = Vector3.Lerp(transform.position, target.position, time);
			yield return null;
		}
		Destroy(cube);
	}
}
