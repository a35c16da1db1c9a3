/*
 * Bear trap that fires once. On the first player contact it hides its own mesh and shows an
 * animated copy. It rides along with the player, deals dano after 0.1 s and lets go after
 * tempoAgarrado seconds. It then falls under physics and removes itself about two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class ArmadilhaDeUrso : MonoBehaviour {
	public int dano;
	public AudioClip som;
	CabecaStatus cabecaStatus;
	bool ativado;
	public GameObject armadilhaAnimada;
	public float tempoAgarrado = 2;
	bool podeDestruir;
	
	public void Start () {
		// Gives each trap a random integer yaw from 0 to 359, since the int Range excludes its
		// upper bound.
		int h = UnityEngine.Random.Range(0, 360);
		Quaternion q = transform.rotation;
		Vector3 e = q.eulerAngles;
		e.y = h;
		q.eulerAngles = e;
		transform.rotation = q;
	}
	
	public void OnTriggerEnter ( Collider c ) {
		// ativado makes the trap one-shot, so a player who re-enters before it is destroyed starts
		// no second Ativar.
		if(c.CompareTag("Player") && !ativado){
			ativado = true;
			StartCoroutine( Ativar( c.gameObject ) );
		}
	}
	
	public IEnumerator Ativar ( GameObject jogador ) {
		if(som)
			AudioSource.PlayClipAtPoint( som, transform.position );
		renderer.enabled = false;
		// The prefab field is replaced by the spawned instance, and that instance is later
		// searched for its _collider child.
		armadilhaAnimada = (GameObject)Instantiate( armadilhaAnimada, transform.position, transform.rotation);
		armadilhaAnimada.transform.parent = transform;
		cabecaStatus = ( CabecaStatus )jogador.GetComponent( typeof( CabecaStatus ) );
		transform.parent = jogador.transform;
		yield return new WaitForSeconds(0.1f);
		cabecaStatus.AplicaDano( dano );
		yield return new WaitForSeconds( tempoAgarrado );
		transform.parent = null;
		gameObject.AddComponent( typeof (Rigidbody) );
		yield return new WaitForSeconds(1);
		
		armadilhaAnimada.transform.FindChild("_collider").gameObject.collider.enabled = false;
		yield return new WaitForSeconds(1);
		podeDestruir = true;
		
		Destroy(gameObject);
	}

}
