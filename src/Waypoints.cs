/*
 * Waypoint node that answers route queries against the chain array given by SetWayPointsDaCadeia,
 * which must be called before either search. GetProximoWayPoint(anterior) returns the nearest
 * chain member other than this node and anterior. WayPointMaisProximo returns the nearest member
 * that is not this node, is not PRIMEIRO and does not already point here, or null for an ULTIMO
 * node.
 */
using UnityEngine;

[System.Serializable]
public class Waypoints : MonoBehaviour {

	private Transform proximoWayPoint;
	private Transform wayPointAnterior;
		
	private Waypoints[] wayPoints;
	public  TipoWayPoint tipoWayPoint;
	public int codigoDaCadeia;
	private int totalWayPointsDaCadeia;	
	private bool ponta=false;
	
	public virtual void Awake () {
	}
	
	public virtual void OnDrawGizmos() {
		Gizmos.DrawIcon (transform.position, "waypoint.tif");
	}
	
	public virtual Waypoints GetProximoWayPoint (GameObject anterior) {
		
		Waypoints resultado = null;		
		for(int i=0; i<wayPoints.Length; i++){			
			if( wayPoints[i].gameObject != this.gameObject &&  wayPoints[i].gameObject != anterior){
			   if(!resultado)
					resultado = wayPoints[i];					
				
				// On the first match both distances are equal, so the candidate just taken stays.
				// Later members replace it only when strictly closer, so ties keep the earlier
				// one.
				float distanciaresultado = Vector3.Distance(transform.position, resultado.transform.position);
				float distanciaCandidato = Vector3.Distance(transform.position, wayPoints[i].transform.position);
			   if(distanciaCandidato < distanciaresultado)
				   resultado = wayPoints[i];							
			}
		}			
		return resultado;		
	}
	
	public virtual Transform WayPointMaisProximo(){
		Transform resultado;
		if(tipoWayPoint == TipoWayPoint.ULTIMO){
			resultado = null; 	
		}else{
							
			Transform candidato = null;		
			for(int i=0; i<wayPoints.Length; i++){
				
				Waypoints w = (Waypoints) wayPoints[i].GetComponent(typeof(Waypoints));				
				// The member's next waypoint is compared with this node's transform, so a node
				// that already points here is skipped.
				if( wayPoints[i].gameObject != this.gameObject && w.GetProximoWayPoint() != this.gameObject.transform && w.GetTipoWayPoint() != TipoWayPoint.PRIMEIRO ){
					
				   if(!candidato){
						candidato = wayPoints[i].transform;					
					}else{
					
						float distanciaCandidato = Vector3.Distance(transform.position, candidato.position);
						float distanciaPonta = Vector3.Distance(transform.position, wayPoints[i].transform.position);
						
					   if(distanciaPonta < distanciaCandidato)
						   candidato = wayPoints[i].transform;
					}
			   }			
			}
				
			resultado = candidato;
		}		
		
		return resultado;		
	}
	
	public virtual TipoWayPoint GetTipoWayPoint(){
		return tipoWayPoint;
	}
	
	public virtual Transform GetProximoWayPoint(){
		// ULTIMO nodes report no next waypoint; ForceGetProximoWayPoint returns the stored one
		// regardless.
		return (tipoWayPoint == TipoWayPoint.ULTIMO)?null:proximoWayPoint;
	}
	
	public virtual Transform ForceGetProximoWayPoint(){		
		return proximoWayPoint;
	}
	
	public virtual bool IsPonta(){
		
		// Once set, ponta stays true for later calls.
		if(tipoWayPoint == TipoWayPoint.PRIMEIRO ||  tipoWayPoint == TipoWayPoint.ULTIMO)
			ponta = true;
		
		return ponta;
	}
			
	
	public virtual int GetCodigoDaCadeia(){
		return codigoDaCadeia;
	}
	
	public virtual void SetWayPointsDaCadeia(UnityScript.Lang.Array cadeia){
		wayPoints = cadeia.ToBuiltin(typeof(Waypoints)) as Waypoints[];
	}
	
	public virtual void Main(){}
}
