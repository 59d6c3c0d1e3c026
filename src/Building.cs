using UnityEngine;

public class Building : MonoBehaviour {

	public float width;
	public float depth;
	public float posX;
	public float posZ;
	public int direction;

	public bool pivotAtCenter;

	/// <summary>
	/// Turns the building between its two directions: 0 becomes 1, and 1 becomes 0.
	/// </summary>
	public void Rotate() {
		if (direction == 0)
			direction = 1;
		else if (direction == 1)
			direction = 0;
	}


}
