using UnityEngine;

[System.Serializable]
public class DeathZone : MonoBehaviour {

	 /// <summary>
	 /// Anything entering the zone is destroyed, except a player with CabecaStatus, which instead
	 /// takes damage just over its current life (GetVida rounds down) so its death goes through the
	 /// normal damage path.
	 /// </summary>
	 public virtual void OnTriggerEnter(Collider c){
		if( c.CompareTag("Player")){
			CabecaStatus cs = (CabecaStatus) c.gameObject.GetComponent(typeof(CabecaStatus));
			if( cs )
				cs.AplicaDano( cs.GetVida() + 1 );
			else
				Destroy(c.gameObject);
		}else		
			Destroy(c.gameObject);
	 }
	 
	 public virtual void Main(){}
	 
}
