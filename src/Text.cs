using UnityEngine;

public class Text : MonoBehaviour {
	public Rect PI;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputed every frame so a resized screen keeps the 150×137 image top-left.
		PI.x = -Screen.width/2;
		PI.y = Screen.height/2 - 137;
		PI.width = 150;
		PI.height = 137;
		GetComponent<GUITexture> ().pixelInset = PI;
	}
}
