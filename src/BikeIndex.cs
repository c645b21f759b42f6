using UnityEngine;

public class BikeIndex : MonoBehaviour {

	/// <summary>
	/// Chosen bike; static, so it outlives scene loads within a session.
	/// </summary>
	public static int myIndex;
			
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
