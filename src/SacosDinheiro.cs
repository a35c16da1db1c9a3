/*
 * Money bag that plays somDrop when it hits a Terreno-tagged object. When the player enters its
 * trigger, it adds valor to the player's money, spawns the optional particle and GUI objects,
 * plays somColetar and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class SacosDinheiro : MonoBehaviour {

	public int valor;	
	public GameObject particulas;
	
	public GameObject elementoGUI;
	
	public AudioClip somDrop;
	public AudioClip somColetar;
	
	public virtual void OnCollisionEnter( Collision c ){
		if( c.gameObject.CompareTag("Terreno") )
			AudioSource.PlayClipAtPoint(somDrop, transform.position);
	}
	
	public virtual void OnTriggerEnter( Collider c ){
		
		GameObject jogador = c.gameObject;
		if( jogador.CompareTag("Player") ){
			CabecaStatus cs = (CabecaStatus)jogador.GetComponent(typeof(CabecaStatus));
			
	        // Premium players get twice the value: a valor of 50 adds 100.
	        if(MenuPrincipal.Premium())
				cs.AddDinheiro(valor*2);
			else
				cs.AddDinheiro(valor);
			
			Vector3 newPos = transform.position;
			newPos.y = 0.4f;
			if(particulas)				
				Instantiate(particulas, newPos, Quaternion.identity);
			
			if(elementoGUI)
				Instantiate(elementoGUI, newPos, Quaternion.identity);
			
			AudioSource.PlayClipAtPoint(somColetar,transform.position);
			Destroy(gameObject);
		}
		
	}
	
	public virtual void Main(){}
	
}
