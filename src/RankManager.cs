/*
 * Stores four distances, set by Getdist1 to Getdist4 into slots 0 to 3, and each frame puts the
 * slot with the largest distance into Index. Bikes is filled with enemies A, B and C, then the
 * player.
 */
using UnityEngine;
using System;
using Boo.Lang;
[System.Serializable]
public class RankManager : MonoBehaviour {
	
	
	
	public float[] dist;
	public int Index;
	public Transform[] Bikes;

	
	public virtual void  Start (){
		Bikes[0] = GameObject.Find("MotoEnemy_A").transform;
		Bikes[1] = GameObject.Find("MotoEnemy_B").transform;
		Bikes[2] = GameObject.Find("MotoEnemy_C").transform;
		Bikes[3] = GameObject.Find("MotoPlayer").transform;
	}
	
	public virtual void  Update (){
		Index = MaxValue(dist);
	}
	
	public virtual void Getdist1 ( float Val  ){
		dist[0] = Val;	
	}
	
	public virtual void Getdist2 ( float Val  ){
		dist[1] = Val;	
	}
	
	public virtual void Getdist3 ( float Val  ){
		dist[2] = Val;	
	}
	
	public virtual void Getdist4 ( float Val  ){
		dist[3] = Val;	
	}
	
	// Returns the index of the largest value in the array
	public virtual int MaxValue ( float[] values  ){
		var maxVal =  values[0];
		int index = 0;
		
		// Ties keep the earlier index because only a strictly larger value replaces the maximum;
		// for 5, 9, 9, 2 the result is 1.
		for( var i = 1; i < values.Length; i++){
			if(values[i] > maxVal ){
				maxVal = values[i];
				index = i;
			}
		}
		return index;
	}
	public virtual void Main () {}
}
