using UnityEngine;

public class FrontTrigger : MonoBehaviour {

	public bool isTrue;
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
		// Front touching Track-tagged ground sends PlayerDown to the root object.
		if(other.collider.tag == "Track")
		{
			isTrue = true;
			transform.root.SendMessage("PlayerDown");
			
		}
			
	}
}
