/// <summary>
/// A cube's sign: the cube's ID and its turn in 90 degree steps.
/// </summary>
[System.Serializable]
public class SingAttribute
{
	public int ID;
	public int RotaX;
	public int RotaY;
}
