/*
 * When the player enters the trigger, restores valorDeRegeneracao life, counts one more brain,
 * plays a random clip from som at the player and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class Cerebro : MonoBehaviour {

	public int valorDeRegeneracao;
	public int pontos;
	public AudioClip[] som;
	
	public virtual void OnTriggerEnter ( Collider c  ){
		
		if( c.CompareTag("Player") ){
			CabecaStatus cs = (CabecaStatus)c.GetComponent(typeof(CabecaStatus));
			cs.AddVida(valorDeRegeneracao);
			cs.cerebros++;
			int sorteio = Random.Range(0,som.Length);
			AudioSource.PlayClipAtPoint(som[sorteio], c.transform.position);			
			Destroy(gameObject);
		}
	}			
	
	public virtual void Main(){}
	
}
