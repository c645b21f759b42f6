using UnityEngine;

public class Animate : MonoBehaviour {

	public string turnLeft = "DriveLeft";
	public string turnRight = "DriveRight";
	public string Drive = "DriveLoop";
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reacts only on the frame a key goes down.
		if(Input.GetKeyDown("d"))
			gameObject.animation.Play(turnRight);
		else if(Input.GetKeyDown("a"))
			gameObject.animation.Play(turnLeft);
		
	}
}
