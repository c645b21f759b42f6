/*
 * Cycles through a list of bike objects so that one is active at a time. fwd and Back hide the
 * current bike, step the index with wraparound, and show the new one. With three bikes, fwd from
 * index 2 goes to 0, and Back from 0 goes to 2.
 */
using UnityEngine;

public class BikeManager : MonoBehaviour
{
	public GameObject[] BikeInUse;
	public int BikeToSelect;
	public int setElement;
	public bool switchCar;
	
	void Start()
	{
		// Start resets the index but does not change which bikes are active, so the scene must
		// begin with only element 0 enabled.
		BikeToSelect = 0;
	}

	void Update()
	{
		
	}

	public void fwd ()
	{
		BikeInUse[BikeToSelect].SetActive(false);
		if(BikeToSelect < BikeInUse.Length - 1)
			BikeToSelect++;
		else if(BikeToSelect == BikeInUse.Length-1)
			BikeToSelect = 0;
		
		BikeInUse[BikeToSelect].SetActive(true);
	}
	public void Back ()
	{
		BikeInUse[BikeToSelect].SetActive(false);
		if(BikeToSelect > 0)
			BikeToSelect--;
		else if(BikeToSelect ==  0)
			BikeToSelect = BikeInUse.Length -1;
			
		BikeInUse[BikeToSelect].SetActive(true);
	}
}
