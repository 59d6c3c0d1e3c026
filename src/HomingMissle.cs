/*
 * Flies a rigidbody missile toward a target, turning a little each frame, and swaps it for an
 * explosion when fuel runs out or it collides.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class HomingMissle : MonoBehaviour {
	public Transform target;        // what to chase?
	
	public float speed;                // how fast to move

	private Rigidbody rb;
	private float rotSpeed    = 10.0f;   // how fast to turn
	/// <summary>
	/// Counted down in seconds of game time, so 15 gives a 15-second flight.
	/// </summary>
	private float fuel        = 15.0f;   // how long until boom!
	public GameObject explosionPrefab;
	
	void Start(){
		rb = GetComponent<Rigidbody>();
	}	
	
	void Update() {
		// fuel
		fuel -= Time.deltaTime;
		if(fuel <= 0) {
				GameObject expl = (GameObject)Instantiate(explosionPrefab);
				expl.transform.position = transform.position;				
				Destroy(gameObject);
				return;
		}
		
		// Rotate to face target
		Quaternion oldRotation = transform.rotation;
		if (target != null) {
			transform.LookAt(target);
			Quaternion newRotation = transform.rotation;
			// At 60 fps the factor is 10/60 ≈ 0.17, covering about a sixth of the remaining turn
			// per frame.
			oldRotation            = Quaternion.Lerp(
					oldRotation, newRotation, rotSpeed * Time.deltaTime);
		}
		transform.rotation     = oldRotation;
		
		// Go forward
		rb.velocity = speed * transform.forward;
	}
	
	void OnCollisionEnter(Collision col) {
			GameObject expl = (GameObject)Instantiate(explosionPrefab);
			expl.transform.position = transform.position;
			Destroy(gameObject);
	}
	
}
