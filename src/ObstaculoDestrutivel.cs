/*
 * Obstacle broken by a player who touches it while CabecaControlador reports an attack. The
 * collider is switched off so it cannot trigger again, the particles, sound and children are
 * handled at once, and the object itself goes 4 s later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ObstaculoDestrutivel : MonoBehaviour {
	public GameObject[] filhos;
	public ParticleEmitter explosao;
	bool destruido;
	
	public void OnTriggerEnter (Collider c ) {
		if(c.CompareTag("Player")){
			print("ok");
			CabecaControlador cbc = (CabecaControlador)c.gameObject.GetComponent(typeof(CabecaControlador));
			if(cbc.EstaAtacando())
				StartCoroutine( Destruir() );
		}
	}
	
	public IEnumerator Destruir () {
		collider.enabled = false;
		destruido = true;
		explosao.emit = true;
		if(audio)
			audio.Play();
		foreach(GameObject g in filhos)
			Destroy( g );
		yield return new WaitForSeconds(4);
		Destroy( gameObject );
	}
}
