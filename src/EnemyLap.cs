using UnityEngine;

public class EnemyLap : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Each entry by an Enemy-tagged collider sends AddLap to that object.
		if(other.collider.tag == "Enemy")
		{
			other.SendMessage("AddLap");	
		}
	}
}
