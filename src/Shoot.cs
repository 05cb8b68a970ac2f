/*
 * Spawns copies of projectile while the player's PlayerMove reports shooting or shootingAir.
 * Firing is held back by a fire-rate cooldown in nextFire and by startDelay after each Fire1
 * press.
 */
using UnityEngine;
using System.Collections;

public class Shoot : MonoBehaviour {
	public Rigidbody projectile;
	public float speed = 20;
	public float fireRate = 0.5f;
	private float nextFire;
	public float startDelay;
	public float start;
	public bool allowShoot;
	public GameObject player;
	float y;
	float z;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		z = player.transform.localEulerAngles.z;
		y = player.transform.localEulerAngles.y;
		if (Input.GetButtonDown ("Fire1")){
			start = Time.time + startDelay;
		}
		if (start >= Time.time){
			allowShoot = false;
		} else {
			allowShoot = true;
		}
		if ((player.GetComponent<PlayerMove>().shooting == true) && (Time.time > nextFire)){
			if (allowShoot == true){
				Fire();
			}
		}else if ((player.GetComponent<PlayerMove>().shootingAir == true) && (Time.time > nextFire)){
			if (allowShoot == true){
				Fire();
			}
		}
	}
	void Fire(){
		nextFire = Time.time + fireRate;
		// The rotation takes the player's y and z angles with x fixed at -90, while the velocity
		// is speed along this object's local forward.
		Rigidbody instantiatedProjectile = Instantiate(projectile, transform.position, Quaternion.Euler(-90, y, z));
		instantiatedProjectile.velocity = transform.TransformDirection(new Vector3 (0, 0, speed));
		}
	IEnumerator delay(){
		yield return new WaitForSeconds(1f);
	}
}
