using UnityEngine;

public class LaserScript : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// The projectile disappears half a second after spawning, or sooner on its first
		// collision.
		Destroy(gameObject, 0.5f); 
		// 700 degrees per second around Y, independent of frame rate.
		transform.Rotate(Vector3.up * (700*Time.deltaTime));
		
	}
	void OnCollisionEnter(Collision col){
		Destroy(gameObject);
	}
}
