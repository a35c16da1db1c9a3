/*
 * Floating money popup. It rises along y and z at v units per second and starts fading after 0.5
 * s, losing 2v of alpha per second, then destroys itself at zero alpha. With v at 1, an alpha of 1
 * disappears 0.5 s later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class InfoDinheiro : MonoBehaviour {
	private float v = 1;
	bool sumir;
	
	public IEnumerator Start () {
		yield return new WaitForSeconds(0.5f);
		sumir = true;
	}
	
	public void Update () {
		transform.position += new Vector3( 0, v, v ) * Time.deltaTime;
		if(sumir){
			float a = transform.transform.renderer.material.color.a - ((v*2) * Time.deltaTime);
			Color c = transform.transform.renderer.material.color;
			c.a = a;
			transform.transform.renderer.material.color = c;
			if(transform.transform.renderer.material.color.a <= 0)
				Destroy( gameObject );
		}
	}
}
