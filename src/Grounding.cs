/*
 * Casts rays from this object's position every frame and sets two public flags. Grounded is set
 * when a downward ray of length hits anything, and Walled when any of four horizontal rays of
 * WallRayLength hits.
 */
using UnityEngine;

public class Grounding : MonoBehaviour {

	public bool Grounded;
	public bool Walled;
	public float length;
	public float WallRayLength;

	public LayerMask Player;

	// Update is called once per frame
	void Update ()
	{
		RaycastHit groundCheck;
		if (
			Physics.Raycast (transform.position, Vector3.down, out groundCheck, length))
		{
			Grounded = true;
		} else {
			Grounded = false;
		}
		RaycastHit wallCheck;
		// The rays follow world axes, not this object's facing, and checking stops at the first
		// ray that hits.
		if (Physics.Raycast (transform.position, Vector3.forward, out wallCheck, WallRayLength)) {
			Walled = true;
		}else if (Physics.Raycast (transform.position, Vector3.left, out wallCheck, WallRayLength)) {
			Walled = true;
		}else if (Physics.Raycast (transform.position, Vector3.right, out wallCheck, WallRayLength)) {
			Walled = true;
		}else if (Physics.Raycast (transform.position, Vector3.back, out wallCheck, WallRayLength)) {
			Walled = true;
		} else {
			Walled = false;
		}


	}
}
