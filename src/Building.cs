using UnityEngine;

public class Building : MonoBehaviour {

	public float width;
	public float depth;
	public float posX;
	public float posZ;
	public int direction;

	public bool pivotAtCenter;

	/// <summary>
	/// Only direction 0 becomes 1; any other value stays unchanged.
	/// </summary>
	public void Rotate() {
		if (direction == 0)
			direction = 1;
	}


}
