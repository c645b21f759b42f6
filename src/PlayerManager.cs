/*
 * Cycles through a set of player objects so that only the current one is active. fwd wraps from
 * the last index to 0, and Back wraps from 0 to the last index.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class PlayerManager : MonoBehaviour {
	
	public GameObject[] PlayerInUse;
	public int PlayerToSelect;


	
	// Use this for initialization
	public virtual void  Start (){
		// Only the index is reset here; which objects start active is left to the scene.
		PlayerToSelect = 0;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	
	public virtual void  fwd (){
		PlayerInUse[PlayerToSelect].SetActive(false);
		
		if(PlayerToSelect < PlayerInUse.Length - 1)
			PlayerToSelect++;
		else if(PlayerToSelect == PlayerInUse.Length - 1)
			PlayerToSelect = 0;
		
		
		PlayerInUse[PlayerToSelect].SetActive(true);

	}
	
	public virtual void  Back (){
	
		
		PlayerInUse[PlayerToSelect].SetActive(false);
		
		if(PlayerToSelect > 0)
			PlayerToSelect--;
		else if(PlayerToSelect == 0)
			PlayerToSelect = PlayerInUse.Length - 1;
		
		PlayerInUse[PlayerToSelect].SetActive(true);
		
	}
	public virtual void Main () {}
}
