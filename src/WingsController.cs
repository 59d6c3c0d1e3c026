using UnityEngine;

public class WingsController : MonoBehaviour
{	
	public Animator anim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both flags are set so On and Off are never true together.
	/// </summary>
	public void WingsOn() {
		anim.SetBool ("On", true);
		anim.SetBool ("Off", false);
	}

	public void WingsOff() {
		anim.SetBool ("Off", true);
		anim.SetBool ("On", false);
	}
}
