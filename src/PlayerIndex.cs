/*
 * Holds the selected player index in a static field, which PlayerLocked writes when a character is
 * chosen.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class PlayerIndex : MonoBehaviour {
	
	[NonSerialized]
	public static int myIndex;
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	public virtual void  Update (){
		
	}
	public virtual void Main () {}
}
