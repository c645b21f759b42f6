/*
 * Runs a pre-race countdown that freezes the player bike and three enemy bikes, shows the
 * remaining seconds, then re-enables the bikes and the on-screen buttons. Start launches the
 * StartRace coroutine. Update hides the buttons once myPosition.isDone is set and shows them after
 * the countdown drops below zero. OnGUI draws, scaled from a 1280 by 800 layout to the screen, the
 * label text that the coroutine updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang;
[System.Serializable]
public class CountDown : MonoBehaviour {
	public int countMax; 
	private int countDown;
	public float native_width = 1280;
	public float native_height = 800;
	public string LabelText = string.Empty;
	public Rect r1 = new Rect(0,0,0,0);
	public GUISkin mySkin;
	public GameObject GUIButtons;
	public AudioClip StartAudio;
	public virtual void  Start (){
		GUIButtons = GameObject.Find("GUIButtons");
		LabelText = countDown.ToString();
		StartCoroutine(StartRace());
	}
	
	public virtual void  Update (){
		// While the countdown runs, countDown is zero or more, so neither branch changes the
		// buttons that StartRace hid.
		if(myPosition.isDone)GUIButtons.SetActive(false);
		else if(countDown < 0)GUIButtons.SetActive(true);
	}
	public virtual IEnumerator StartRace (){
		GameObject car = GameObject.Find("MotoPlayer");
		GameObject autoCar_1 = GameObject.Find("MotoEnemy_A");
		GameObject autoCar_2 = GameObject.Find("MotoEnemy_B");
		GameObject autoCar_3 = GameObject.Find("MotoEnemy_C");
		MotoBike_01 drivingScript = car.GetComponent<MotoBike_01>();
		
		AI_Bike autoCar_1_Script = autoCar_1.GetComponent<AI_Bike>();
		AI_Bike autoCar_2_Script = autoCar_2.GetComponent<AI_Bike>();
		AI_Bike autoCar_3_Script = autoCar_3.GetComponent<AI_Bike>();
	
		GUIButtons.SetActive(false);
		// Disable the scripts so the cars can't move
		drivingScript.enabled = false ;
		autoCar_1_Script.enabled = false;
		autoCar_2_Script.enabled = false;
		autoCar_3_Script.enabled = false;
		
		audio.PlayOneShot(StartAudio,.6f);
		countDown = countMax;
	
		// With countMax 3, the label shows 3, 2, 1, then Go!, each for one second; the loop ends
		// when countDown reaches -1.
		while (countDown > -1)
	    {
			if(countDown == 0)LabelText = "Go!";
			else LabelText = countDown.ToString();
			yield return new WaitForSeconds(1);
			countDown--;
		}
		
		LabelText = string.Empty;
		GUIButtons.SetActive(true);
		drivingScript.enabled = true;
		autoCar_1_Script.enabled = true;
		autoCar_2_Script.enabled = true;
		autoCar_3_Script.enabled = true;
	}
	
	public virtual void  OnGUI (){

		// Compute a scale factor based on window size
		float ratiox = Screen.width / native_width; 
		float ratioy = Screen.height / native_height; 
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(ratiox, ratioy, 1));
		GUI.Label(r1,LabelText,mySkin.customStyles[0]);
	}
	public virtual void Main () {}
}
