/*
 * Enemy voice on the attached AudioSource. Warning, attack and reply clips go through TocaSom,
 * which podeFalar gates so that a new clip can start only 3 s after the last one. Speech stays
 * blocked for the first 2 s. Berrar ignores the gate and cuts off whatever is playing.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AudioInimigo : MonoBehaviour {
	public AudioClip[] sonsDeAviso;
	public AudioClip[] sonsDeAtaque;
	public AudioClip[] sonsDeResposta;
	public AudioClip[] sonsDeBerro;
	bool podeFalar;
	bool avisar = true;

	public IEnumerator Start () {
		yield return new WaitForSeconds(2);
		podeFalar = true;
	}
	
	public IEnumerator TocaSom (AudioClip a){
		if(podeFalar){
			podeFalar = false;
			audio.Stop();
			audio.clip = a;
			audio.Play();
			yield return new WaitForSeconds(3);
			podeFalar = true;
		}
	}
		
	public IEnumerator SomDeAviso (){
		if(sonsDeAviso.Length == 0)
			yield break;
		if(podeFalar && avisar){
			// With speech free, each call has a 1-in-2 chance, because the int Range gives 0 or 1.
			// A played warning blocks further warnings for 15 s even after speech is free again.
			int v = UnityEngine.Random.Range( 0, 2 );
			if(v == 1){
			 	avisar = false;
				int c = UnityEngine.Random.Range(0, sonsDeAviso.Length);
				StartCoroutine( TocaSom(sonsDeAviso[c]) );
				yield return new WaitForSeconds(15);
				avisar = true;
			}
		}
	}
	
	public void SomDeAtaque (){
		if(sonsDeAtaque.Length == 0)
			return;
		// Attack sounds also wait until the source is silent, on top of the podeFalar gate inside
		// TocaSom.
		if(!audio.isPlaying){
			int c = UnityEngine.Random.Range(0, sonsDeAtaque.Length);
			StartCoroutine( TocaSom(sonsDeAtaque[c]) );
		}
	}
	
	public void Berrar(){
		if(sonsDeBerro.Length == 0)
			return;
		int c = UnityEngine.Random.Range(0, sonsDeBerro.Length);
		audio.Stop();
		audio.clip = sonsDeBerro[c];
		audio.Play();
	}
	
	public void Responder (){
		if(sonsDeResposta.Length == 0)
			return;
		int c = UnityEngine.Random.Range(0, sonsDeResposta.Length);
		StartCoroutine( TocaSom(sonsDeResposta[c]) );
	}
}
