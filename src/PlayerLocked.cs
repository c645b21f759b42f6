/*
 * Shows a lock, a price tag and a buy button for one purchasable character, and a select button
 * once it is unlocked. The unlock state lives in PlayerPrefs under the character's name as Locked
 * or Unlocked, and credits live under Credits. Buying deducts the price, saves the unlock and
 * refreshes CreditManager. Selecting saves the index to PlayerPrefs and PlayerIndex.myIndex, then
 * loads the Menu scene.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class PlayerLocked : MonoBehaviour {
	
	public string PlayerName = string.Empty;
	public int PlayerPrice;
	public int playerIndex;
	public bool locked;
	public bool show;
	
	public Rect SelectR = new Rect(0,0,0,0);
	public GUIStyle SelectStyle;
	public GUIStyle BuyStyle;
	public Rect LockR = new Rect(0,0,0,0);
	public Texture2D Lock;
	public Rect PriceTagR = new Rect(0,0,0,0);
	public Texture2D PriceTag;
	private float native_width = 1280;
	private float native_height = 800;
	public Rect PriceR = new Rect(0,0,0,0);
	public GUISkin mySkin;
	public int TotalCredits;
	public GameObject creditManager;
	

	
	// Use this for initialization
	public virtual void  Start (){
		show = true;
		creditManager = GameObject.Find("CreditManager");
		TotalCredits = PlayerPrefs.GetInt("Credits");
		
		//starts at level 1 so ... this will be sold
		
		if(PlayerName == "Player_1") PlayerPrefs.SetString(PlayerName,"Unlocked");
		
		// An empty or missing entry is saved as Locked. Any other stored value leaves locked
		// unchanged and show true.
		if(string.IsNullOrEmpty(PlayerPrefs.GetString (PlayerName))){
			PlayerPrefs.SetString (PlayerName,"Locked");
			locked = true;
			show = true;
		}else if(PlayerPrefs.GetString (PlayerName) == "Locked"){
			locked = true;
			show = true;
		}else if(PlayerPrefs.GetString (PlayerName) == "Unlocked"){
			locked = false;
			show = false;
		}
		
	
		
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		

	}
	
	public virtual void  OnGUI (){
		
		// Compute a scale factor based on window size
		float ratiox = Screen.width / native_width; 
		float ratioy = Screen.height / native_height; 
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(ratiox, ratioy, 1));
		
		if(show){
		GUI.DrawTexture(LockR,Lock, ScaleMode.ScaleToFit, true, 0);
		GUI.DrawTexture(PriceTagR,PriceTag, ScaleMode.ScaleToFit, true, 0);
		GUI.Label(PriceR,"$ " + PlayerPrice,mySkin.customStyles[7]);
		
		if(GUI.Button(SelectR,string.Empty,BuyStyle)){
			// With 500 credits and price 300, the buy sound plays and Credits is saved as 200.
			// With price 600, only the click sound plays.
			if(TotalCredits >= PlayerPrice && locked){
				Camera.main.SendMessage("Buy");
				PlayerPrefs.SetString(PlayerName,"Unlocked");
				PlayerPrefs.SetInt("Credits", TotalCredits - PlayerPrice);
				locked = false;
				creditManager.GetComponent<CreditManager>().UpdateCredits();
				show = false;
			}else{
				Camera.main.SendMessage("Click");
			}
		}
	

		
		
		}
		
		// Both blocks can run in one OnGUI call: a purchase sets show to false, so the select
		// button appears in the same pass.
		if(!show){
			if(GUI.Button(SelectR,string.Empty,SelectStyle)){	
				if(!locked){
					Camera.main.SendMessage("Click");
					PlayerPrefs.SetInt("PlayerIndex",playerIndex);
					PlayerIndex.myIndex = playerIndex;
					Application.LoadLevel("Menu");

				}		
			}
		}
	}
	public virtual void Main () {
	}
}
