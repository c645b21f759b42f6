/*
 * Plays the click, buy and crash clips as one-shots on this object's audio source; the crash clip
 * plays at 0.3 volume, the others at full volume.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class PlayFX : MonoBehaviour {
	
	public AudioClip click;
	public AudioClip buy;
	public AudioClip crash;
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	public virtual void  Update (){
		
	}
	
	public virtual void  Click (){
		audio.PlayOneShot(click);
	}
	
	public virtual void  Buy (){
		audio.PlayOneShot(buy);
	}
	
	public virtual void  Crash (){
		audio.PlayOneShot(crash,.3f);
	}
	public virtual void Main () {}
}
