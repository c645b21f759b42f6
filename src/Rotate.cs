using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 speed;

	// Use this for initialization
	void Start ()
	{
		// A random starting angle keeps copies from spinning in step.
		transform.Rotate(speed * Random.Range(0f, 1f));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// speed is degrees per second per axis.
		transform.Rotate(speed * Time.deltaTime);
	}
}
