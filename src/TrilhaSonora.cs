/*
 * TocarTrilha plays a random track, starting at a random point in its first half. With
 * trilhaDinamica set, SonsAleatorios then plays a random clip from sons at the world origin. Each
 * clip follows a wait of tempoMin to tempoMax seconds, and the clip is waited out before the next
 * round, for as long as the track plays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrilhaSonora : MonoBehaviour {
	
	public AudioClip[] trilhas;
	
	public bool trilhaDinamica = true;
	public AudioClip[] sons;
	public float tempoMin = 4;
	public float tempoMax = 10;
	
	public float volumeDosSons = 1.0f;
	
	private AudioClip trilha;

	public virtual void TocarTrilha () {
		int size = trilhas.Length;
		int sorteio = Random.Range(0,size);
		
		audio.clip = trilhas[sorteio];
		audio.time = Random.Range(0,trilhas[sorteio].length/2);
		audio.Play();
		
		if(trilhaDinamica)
			StartCoroutine(SonsAleatorios());
	}
	
	public virtual  IEnumerator SonsAleatorios(){
		
		while( audio.isPlaying){
			
			float aux = Random.Range(tempoMin,tempoMax);
			AudioClip som = sons[ Random.Range(0,sons.Length) ];
			yield return new WaitForSeconds(aux);
			AudioSource.PlayClipAtPoint(som,Vector3.zero,volumeDosSons);
			yield return new WaitForSeconds(som.length);
		}
	}
	
	public virtual void Main(){}
		
}
