using UnityEngine;

public class EnemyLapGet : MonoBehaviour {

	public int mylaps;
			
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mylaps == 5)
		{
		}
	}
	
	/// <summary>
	/// Called by SendMessage from EnemyLap, once per trigger entry.
	/// </summary>
	void AddLap()
	{
		mylaps +=1;	
	}
}
