/*
 * Holds race progress in static fields shared by every instance; each Start resets checkpoint and
 * lap to zero and records this object's position as the start point.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class CarCheckpoint : MonoBehaviour {
	public Transform[] checkPointArray;
	
	[NonSerialized]
	public static int currentCheckpoint;
	[NonSerialized]
	public static int currentLap;
	
	[NonSerialized]
	public static Vector3 startPos;

	
	//set the current checkpoint and current lap.
	public virtual void  Start (){
		currentCheckpoint = 0;
		currentLap = 0;
		startPos = transform.position;
	}
	public virtual void Main () {}
}
