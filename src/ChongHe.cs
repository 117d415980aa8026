using UnityEngine;
using Talmenix.ParentCenter;

/// <summary>
/// The two shapes that must come to match: the example's and the player's.
/// </summary>
public class ChongHe : Singleton<ChongHe>
{
	public Transform exampleCubeobj;
	public Transform myTransfrom;
}
