using System;
using UnityEngine;

[Serializable]
public class AdversidadeTerrestre : MonoBehaviour {
	public float mApodrecimento = 1;
	public float mVelocidade = 1;
	public GameObject rastro;
	RastroDaCabeca rastroDaCabeca;
	bool entrou;
	CabecaStatus playerStatus;
	public bool mataNaHora;
	
	/// <summary>
	/// mataNaHora deals damage just over the current life (GetVida rounds down) for an instant kill;
	/// any earlier trail is switched off before a new one spawns at ground height.
	/// </summary>
	public void OnTriggerEnter (Collider c ) {
		if(c.gameObject.tag == "Player"){
			if(audio)
				audio.Play();
			playerStatus = (CabecaStatus)c.gameObject.GetComponent(typeof(CabecaStatus));
			if(mataNaHora)
				playerStatus.AplicaDano( playerStatus.GetVida() + 1 );
			playerStatus.SetAdversidade( this );
			if(rastroDaCabeca)
				StartCoroutine( rastroDaCabeca.Desliga() );
			if(rastro){
				Vector3 t = c.gameObject.transform.position;
				GameObject r1 = (GameObject)Instantiate( rastro, new Vector3( t.x, 0.05f, t.z ), Quaternion.identity );
				rastroDaCabeca = (RastroDaCabeca)r1.GetComponent(typeof(RastroDaCabeca));
			}
			entrou = true;
		}
	}
	
	/// <summary>
	/// Reapplies this hazard while the player is inside if another hazard cleared the player's
	/// slot.
	/// </summary>
	public void Update () {
		if(entrou && !playerStatus.PossuiAdversidade())
			playerStatus.SetAdversidade( this );
	}
	
	public void OnTriggerExit ( Collider c ) {
		if(c.gameObject.tag == "Player"){
			RemoveAdversidade();
			entrou = false;
		}
	}
	
	public void OnDestroy () {
	
	}
	
	/// <summary>
	/// The trail is only switched off if it reports it can be, avoiding a second shutdown.
	/// </summary>
	public void RemoveAdversidade (){
		if(playerStatus) {
			playerStatus.RemoveAdversidade();
			if(audio) audio.Stop();
			if(rastroDaCabeca && rastroDaCabeca.PodeDesligar())
				StartCoroutine( rastroDaCabeca.Desliga() );
		}
	}
}
