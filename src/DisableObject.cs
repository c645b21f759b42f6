using UnityEngine;

public class DisableObject : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// The control mode is checked only at Start; "Sensor" hides this object.
		if(MotoBike_01.Controls == "Sensor")
			gameObject.SetActive(false);
		else
			gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
