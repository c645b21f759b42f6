using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class RotateAround : MonoBehaviour {
	
	public Transform centerPos;
	public float Speed = 20.0f;
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Speed is degrees per second about world up, independent of frame rate.
		transform.RotateAround (centerPos.position, Vector3.up,  Speed * Time.deltaTime);
	}
	public virtual void Main () {}
}
