/*
 * Adds up the distance this object travels by adding, each frame, the gap between its current and
 * previous positions.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class PositionManager : MonoBehaviour {
	
	public Vector3 prevPos;
	public Vector3 currPos;	
	public float dist;
	public GameObject Player;
	
	public virtual void  Awake (){
		Player = GameObject.Find("MotoPlayer");
		// prevPos starts at MotoPlayer's position, so the first frame adds the gap from that bike
		// to this object.
		prevPos = Player.transform.position;
	}
	
	public virtual void  Update (){
		GetTotalDistance();
	}
	
	public virtual void  GetTotalDistance (){
		currPos = transform.position;
		// COunt Distance
		this.dist = this.dist + Vector3.Distance(currPos, prevPos);
		prevPos = currPos;
		
	}
	public virtual void Main () {}
}
