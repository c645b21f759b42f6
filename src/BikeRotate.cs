using UnityEngine;

public class BikeRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Turns 45 degrees per second about Y (90 * 0.5).
	transform.Rotate(0,90*Time.deltaTime*0.5f,0);
	}
}
