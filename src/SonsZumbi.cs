/*
 * Plays the zombie head's sounds through its AudioSource; collision and headbutt clips are skipped
 * while a clip is already playing, but the low-energy clip interrupts it.
 */
using UnityEngine;

public class SonsZumbi : MonoBehaviour {

	public AudioClip poucaEnergia;

	public AudioClip[] colisao;
	public AudioClip cabecada;

	public AudioClip fimDeJogo;


	public bool VerificaAudio (){
		return transform.audio.isPlaying;
	}


	public void TocaSom (AudioClip som){
		transform.audio.clip = som;
		transform.audio.Play ();
	}

	public void EnergiaBaixa (){
		TocaSom (poucaEnergia);
	}

	public void Colisao (){
		int index = Random.Range (0,colisao.Length);
		if (!VerificaAudio()) {
			TocaSom(colisao[index]);
		}
	}

	public void Ataque (){
		if(!VerificaAudio()) TocaSom(cabecada);
	}

	public void Morreu (){
		//parar musica
		Destroy(GameObject.FindGameObjectWithTag("Musica"));
		// Plays on a temporary source at this position, separate from the head's AudioSource.
		AudioSource.PlayClipAtPoint (fimDeJogo, transform.position, 1);

	}
}
