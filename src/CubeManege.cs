/*
 * Fills three static lists at Start: the IDs and objects of the player's cubes that carry a
 * CubeID, and the IDs of all example cubes, each ID parsed from its name.
 */
using UnityEngine;
using System.Collections;
using Talmenix.ParentCenter;

public class CubeManege : Singleton<CubeManege>
{
	public static ArrayList ExampleCubeID = new ArrayList();
	public static ArrayList AllCubeID = new ArrayList();
	public static ArrayList AllCubeObj = new ArrayList();
	
	public bool isTouchClicked;
	
	/// <summary>
	/// The cubes' names are their IDs.
	/// </summary>
	void Start()
	{
		// Cleared first, because static lists outlive the component and would keep earlier cubes.
		ExampleCubeID.Clear();
		AllCubeID.Clear();
		AllCubeObj.Clear();
		foreach(Transform cube in ChongHe.Instance.myTransfrom)
		{
			if(cube.GetComponent<CubeID>()!=null)
			{
				AllCubeObj.Add(cube.gameObject);
				AllCubeID.Add(int.Parse(cube.name));
			}
		}
		foreach(Transform cube in ChongHe.Instance.exampleCubeobj)
		{
			ExampleCubeID.Add(int.Parse(cube.name));
		}
	}
}
