/*
 * Enemy weapon hitbox. IniciaAtaque opens the collider for part of an attack, and OnTriggerEnter
 * turns a player contact into knockback and damage. The caller reads the result through
 * GetStatusAtaque and clears it with ResetaAtaqueStatus before the next attack.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ArmaInimigo : MonoBehaviour {
	public int dano = 20;
	public Transform boneco;
	public AudioClip som;
	Collider trigger;
	StatusAtaque statusAtaque = StatusAtaque.NAO_HOUVE;
	bool soltou;
	
	public void Awake () {
		trigger = (Collider)GetComponent(typeof(Collider));
		trigger.enabled = false;
	}
	
	/// <summary>
	/// The hitbox is live for only the first half of duracao. For example, duracao 1 gives 0.5 s of
	/// hitbox, then after another 0.5 s a status still at ATACANDO becomes ERROU. Once Soltar has
	/// set soltou, those later steps are skipped.
	/// </summary>
	public IEnumerator IniciaAtaque (float duracao) {
		statusAtaque = StatusAtaque.ATACANDO;
		trigger.enabled = true;
		yield return new WaitForSeconds(duracao/2);
		if(!soltou){
			trigger.enabled = false;
			yield return new WaitForSeconds(duracao/2);
			if( statusAtaque == StatusAtaque.ATACANDO )
				statusAtaque = StatusAtaque.ERROU;
		}
	}
	public StatusAtaque GetStatusAtaque () {
		return statusAtaque;
	}
	public void ResetaAtaqueStatus (){
		statusAtaque = StatusAtaque.NAO_HOUVE;
	}
	
	public void OnTriggerEnter ( Collider c  ){
		// The ATACANDO check lets only the first contact in an attack land, because a hit moves
		// the status to ACERTOU.
		if( c.CompareTag("Player") && statusAtaque == StatusAtaque.ATACANDO)
		{
			statusAtaque = StatusAtaque.ACERTOU;
			// The push follows boneco's forward axis, scaled by 10 here and by 100 below, so a
			// unit forward gives an acceleration of magnitude 1000.
			Vector3 dir = boneco.TransformDirection( Vector3.forward * 10 );
			c.rigidbody.AddForce( dir * 100, ForceMode.Acceleration );
			c.SendMessage("AplicaDano", dano);
			if(som)
				AudioSource.PlayClipAtPoint( som, this.transform.position );
		}	
	}
	
	public void SetDano (int valor){
		dano = valor;
	}
	
	public void Soltar (){
		soltou = true;
		Destroy( gameObject.collider );
		MeshCollider mc = (MeshCollider)gameObject.AddComponent( typeof(MeshCollider) );
		mc.convex = true; 
		mc.sharedMesh = ((MeshFilter)gameObject.GetComponent( typeof(MeshFilter) )).sharedMesh;
		gameObject.AddComponent( typeof (Rigidbody) );
		transform.parent = null;
		Destroy(mc, 4);
		Destroy(gameObject, 5);
	}
}
