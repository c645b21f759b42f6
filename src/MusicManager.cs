/*
 * Keeps this music object alive across scene loads and sets its audio volume every frame: 0.3 in
 * the five listed menu scenes and 0.1 in any other scene.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class MusicManager : MonoBehaviour {

	
	
	public virtual void  Awake (){
		DontDestroyOnLoad(this);
	}
	
	public virtual void  Update (){
		if(Application.loadedLevelName == "splash" || Application.loadedLevelName == "Menu" || Application.loadedLevelName == "TrackSelection" || Application.loadedLevelName == "PlayerSelection" || Application.loadedLevelName == "Garage") audio.volume = .3f;
		else audio.volume = .1f;
	}
	public virtual void Main () {}
}
