/*
 * Reads input each Update, combines it with the Grounded and Walled flags of the Grounding
 * component on grounder, and stores the results in fields that FixedUpdate copies into Animator
 * parameters. lastV and lastH keep the sign of the movement axes (-1, 0 or 1), so the animator
 * keeps a direction while airborne. Shoot reads the shooting and shootingAir flags.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
	Animator animator;
	float h = 0;
	float v = 0;
	float j = 0;
	public GameObject grounder;
	float lastV;
	float lastH;
	bool turning;
	bool sprinting;

	bool grounded;
	bool walled;
	public bool shooting;
	public bool shootingAir;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		grounded = grounder.GetComponent<Grounding> ().Grounded;
		walled = grounder.GetComponent<Grounding> ().Walled;
		h = Input.GetAxis("Horizontal");
		v = Input.GetAxis("Vertical");
		j = Input.GetAxis("Jump");
		if (Input.GetAxis ("Mouse X") != 0) {
			turning = true;
		} else {
			turning = false;
		}
		// This records the direction at take-off from the ground. For example, v = 0.4 and h =
		// -0.2 give lastV = 1 and lastH = -1.
		if (grounded == true && Input.GetButton("Jump")){
			if (v > 0){
				lastV = 1;
			} else if (v < 0){
				lastV = -1;
			} else {
				lastV = 0;
			}
			if (h > 0){
				lastH = 1;
			} else if (h < 0){
				lastH = -1;
			} else {
				lastH = 0;
			}
		}
		
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.IsName("Run")){
			if (v > 0){
				lastV = 1;
			} else if (v < 0){
				lastV = -1;
			} else {
				lastV = 0;
			}
			if (h > 0){
				lastH = 1;
			} else if (h < 0){
				lastH = -1;
			} else {
				lastH = 0;
			}
		}
		
		if (Input.GetButton ("Fire1") && grounded == true){
			if (animator.GetCurrentAnimatorStateInfo(0).IsName("Land") == false){
				if (animator.GetCurrentAnimatorStateInfo(0).IsName("Sprint") == false){
					shooting = true;
				} else {
					shooting = false;
				}
			} else {
				shooting = false;
			}
		} else {
			shooting = false;
		}
		
		// Air shooting needs lastV to be zero or more, so it stays off after moving backward.
		if (Input.GetButton("Fire1") && lastV >= 0 && grounded == false){
			shootingAir = true;
		} else {
			shootingAir = false;
		}		
		
		if (v != 0 || h != 0){
			animator.SetBool("Running", true);
		} else if (v == 0 && h == 0){
			animator.SetBool ("Running", false);
		}
		
		if (Input.GetButton("Sprint")){
			sprinting = true;
		} else {
			sprinting = false;
		}
	}
	
	void FixedUpdate (){
		animator.SetFloat("V input", v);
		animator.SetFloat("H input", h);
		animator.SetFloat("Jump", j);
		animator.SetBool ("Grounded", grounded);
		animator.SetBool ("Walled", walled);
	
		animator.SetFloat("Last V", lastV);
		animator.SetFloat("Last H", lastH);
		
		animator.SetBool("Turning", turning);
		animator.SetBool("Sprinting", sprinting);
		
		animator.SetBool("Shooting", shooting);
		animator.SetBool("Shooting Air", shootingAir);
	}
}
