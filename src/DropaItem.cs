using System;
using UnityEngine;

[Serializable]
public class DropaItem : MonoBehaviour {
	public GameObject[] objetos;
	public float[] dropRate;
	public Vector3 posOffset;
	bool dropou;
	
	public void Awake () {
		dropou = false;
	}
	
	/// <summary>
	/// Rolls 0-99 and keeps the last entry whose rate is above the roll, so a rate is a percent
	/// chance; order rates from loosest to strictest; only one drop ever happens.
	/// </summary>
	public void Dropar () {
		if(!dropou){
			int v = UnityEngine.Random.Range(0,100);
			int i = 0;
			GameObject g = null;
			foreach(float f in dropRate){
				if( v < f )
					g = objetos[i];
				i++;
			}
			if(g) Instantiate( g, transform.position + posOffset , Quaternion.identity );
			dropou = true;
		}
	}
}
