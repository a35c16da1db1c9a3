/*
 * Drives an enemy that patrols a chain of waypoints, watches for the player inside a view cone and
 * distance band, threatens or swings at them, gets stuck after a missed swing, and dies when an
 * attacking player hits it while it is stuck or from behind. Start collects the waypoints, which
 * starts the patrol coroutine, and then runs the player search loop. Both loops run every frame
 * and coordinate only through the flags aguardando, atacando, ameacando, vulneravel and cutucado.
 * Update turns the body toward olhandoPara except while it is stuck.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LenhadorAI : MonoBehaviour {
	
	//--------- dano/ataque/velocidade
	public int dano = 30;
	
	public float velocidade = 5;
	
	public float minTempoIdle = 2.0f;
	
	public float maxTempoIdle = 4.0f;
	
	public float minTempoVulneravel = 3.0f;
	
	public float maxTempoVulneravel = 6.0f;
	
	public float delayDoAtaque = 2.0f;

	//--------- waypoints
	public Waypoints wayPointRaiz;
	
	/// <summary>
	/// Filled by ConsomeWaypoints with every "Waypoint"-tagged object whose chain code matches
	/// wayPointRaiz.
	/// </summary>
	private Waypoints [] wayPoints;
	
	private Waypoints wayPointAtual;

	private Waypoints wayPointAnterior;
	
	private Waypoints wayPointSeguinte;
	
	/// <summary>
	/// Full cone width in degrees; AnguloDeVisao compares the truncated angle against half of it,
	/// so 120 accepts angles below 60.
	/// </summary>
	public int anguloDeVisao = 120;
	
	public int distanciaDaVisao = 5;

	public int distanciaParaAtaque = 2;

	private GameObject jogador;

	public ArmaInimigo arma;

	//--------- verificações
	private bool deFrente;
	
	private	bool ameacando;
	
	private bool aguardando;
	
	private bool atacando;
	
	private	bool vulneravel;
	
	private Transform olhandoPara;
	
	private bool cutucado;
	
	private bool vivo = true;

	private AudioInimigo sons;

	public void Awake () {
		jogador = GameObject.FindGameObjectWithTag("Player");
		// arma must be assigned in the inspector before Awake, since its damage is set here.
		arma.SetDano(dano);
		sons = (AudioInimigo) GetComponent(typeof(AudioInimigo));
	}

	public IEnumerator Start () {
		ConsomeWaypoints();
		yield return StartCoroutine( ProcurarJogador() );
	}

	public void Update () {
		if (olhandoPara && !vulneravel) OlharParaOAlvo();
	}

	public void ConsomeWaypoints () {
		//--- consulta os waypoints e porcura os desta cadeia
		UnityScript.Lang.Array waypointTemp = new UnityScript.Lang.Array();
		
		int codigoDaCorrente = wayPointRaiz.GetCodigoDaCadeia();
		
		GameObject[] temp = GameObject.FindGameObjectsWithTag("Waypoint");
		
		for (int i = 0; i < temp.Length; i++) {
			Waypoints wayPointTemp = (Waypoints) temp[i].GetComponent(typeof(Waypoints));
			if (wayPointTemp.GetCodigoDaCadeia() == codigoDaCorrente) waypointTemp.Push(wayPointTemp);
		}
		//--- dimenciona
		wayPoints = new Waypoints[waypointTemp.length];
		for (int i = 0; i < waypointTemp.length; i++) {
			wayPoints[i] = (Waypoints) waypointTemp[i];
			// Every waypoint of the chain also receives the whole list, which its
			// GetProximoWayPoint then uses.
			wayPoints[i].SetWayPointsDaCadeia(waypointTemp);
		}
		StartCoroutine( EncontrarPrimeiroWayPoint() );	
	}


	public IEnumerator EncontrarPrimeiroWayPoint () {
		// Starting at 1000 means only waypoints nearer than 1000 units can become the first
		// target.
		float distanciaTemp = 1000;
		for (int i = 0; i < wayPoints.Length; i++) {				
			float distancia = Vector3.Distance(wayPoints[i].transform.position, this.transform.position);
			if (distancia < distanciaTemp) {
				distanciaTemp = distancia;
				wayPointAtual = wayPoints[i];
			}
		}
		wayPointSeguinte = wayPointAtual.GetProximoWayPoint(wayPointAtual.gameObject);
		wayPointAnterior = wayPointAtual.GetProximoWayPoint(wayPointSeguinte.gameObject);
		olhandoPara = wayPointAtual.transform;
		yield return StartCoroutine ( Patrulhar() );
	}

	
	
	public IEnumerator Patrulhar () {
		while (vivo) {
			// Movement is driven only while no state flag is set; otherwise the rigidbody velocity
			// is left untouched.
			if (!aguardando && !atacando && !ameacando && !vulneravel && !cutucado) {
				Vector3 alvoPos = wayPointAtual.transform.position;
				alvoPos.y = this.transform.position.y;
				Vector3 direcao = alvoPos - this.transform.position;
				float distancia = Vector3.Distance(alvoPos,this.transform.position);
				Vector3 velocity = this.rigidbody.velocity;
				
				// Within 0.5 horizontal units the waypoint counts as reached, since alvoPos shares
				// this object's height.
				if(distancia < 0.5f) {
					// Because walking copies wayPointAtual into wayPointAnterior each frame, this
					// normally tests the point just reached; at an end point the references rotate
					// and Aguardar pauses the patrol.
					if(wayPointAnterior.IsPonta()) {
						Waypoints antigoAnterior = wayPointAnterior;
						wayPointAtual = antigoAnterior;
						wayPointAnterior = wayPointSeguinte;
						wayPointSeguinte = wayPointAtual.GetProximoWayPoint(antigoAnterior.gameObject);			
						StartCoroutine( Aguardar() );
					}
					else {
						wayPointAnterior = wayPointAtual;
						wayPointAtual = wayPointSeguinte;
						wayPointSeguinte = wayPointAtual.GetProximoWayPoint(wayPointAnterior.gameObject);						
						this.olhandoPara = wayPointAtual.transform;
					}
				}
				else {
					velocity = direcao.normalized * velocidade;
					this.animation.CrossFade("caminhando");
					if (wayPointAnterior != wayPointAtual) wayPointAnterior = wayPointAtual;
				}
				this.rigidbody.velocity = velocity;			
			} 
			yield return null;
		}	
	}

	public IEnumerator ProcurarJogador() {
		while (vivo) {
			if (!vulneravel) {

				Vector3 distancia = jogador.transform.position - this.transform.position;
				distancia.y = 0;
				// Starts SomDeAviso on each frame the player is within 4 horizontal units,
				// regardless of facing.
				if (distancia.magnitude < 4) StartCoroutine( sons.SomDeAviso() );
				
				// Sight band is horizontal distance above 1.2 and below distanciaDaVisao; with
				// defaults, 1.2 < d < 5.
				if (distancia.magnitude < distanciaDaVisao && !(distancia.magnitude <= 1.2f) ) {
					AnguloDeVisao();
					if (deFrente) {
						//------------------ verifica se algum objeto está na frente do inimigo
						bool obstruido = false;
						Vector3 dir = jogador.transform.position - this.transform.position;
						RaycastHit hit = new RaycastHit();
						// The ray includes the height difference; the first collider hit must be
						// tagged Player, and a ray that hits nothing counts as clear.
						if (Physics.Raycast(this.transform.position, dir, out hit)) {					
							if (!hit.collider.gameObject.CompareTag("Player")) obstruido = true;
						}
						if (!obstruido) {
							//---------------- se estiver perto, ataca
							if (distancia.magnitude < distanciaParaAtaque && !atacando) {
								if (!atacando) StartCoroutine( Atacar() );
							}
							//---------------- se estiver longe, ameaça
							else if (!ameacando) Ameacar();
						}
					}
				}
				//------------------------- se o jogador sair de seu alcance, para de ameaçar (ou de olhar quem o cutucou)
				else {
					// Leaving the band ends a threat, or a poke-triggered stare if not already
					// idling, with an idle pause.
					if (ameacando || (cutucado && !aguardando)) {
						ameacando = false;
						StartCoroutine( Aguardar() );
					}
				}
			}			
			yield return null;
		}
	}
	
	public void Ameacar () {
		ameacando = true;
		this.olhandoPara = jogador.transform;
		animation.CrossFade("ameacando");
	}
	
	public IEnumerator Atacar () {
		atacando = true;
		sons.SomDeAtaque();
		// The weapon's hit window lasts twice the "ataque" clip length; the loop below waits until
		// its status leaves ATACANDO.
		StartCoroutine( arma.IniciaAtaque(this.animation["ataque"].length * 2)	);
		this.animation.Play("ataque");		
		while (arma.GetStatusAtaque() == StatusAtaque.ATACANDO) yield return null;
		// On a hit, atacando stays set until DelayDoAtaque clears it; on a miss the axe sticks and
		// PrenderMachado clears it later.
		if (arma.GetStatusAtaque() == StatusAtaque.ACERTOU) {
			vulneravel = false;
			arma.ResetaAtaqueStatus();
			this.animation.CrossFade("ameacando");
			cutucado = false;
			StartCoroutine( DelayDoAtaque() );
		}
		else if (arma.GetStatusAtaque() == StatusAtaque.ERROU) {
			animation.CrossFade("preso");
			vulneravel = true;
			StartCoroutine( PrenderMachado() );
		}
	}

	public IEnumerator PrenderMachado () {
		float tempoVulneravel = Random.Range(minTempoVulneravel, maxTempoVulneravel);
		// FreezeAll holds the body in place while stuck; restoring FreezeRotation lets it move
		// again without tipping over.
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		yield return new WaitForSeconds(tempoVulneravel);
		animation.CrossFade("ameacando");
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		vulneravel = false;
		arma.ResetaAtaqueStatus();
		atacando = false;
		if (cutucado) StartCoroutine( Aguardar() );
	}

	public IEnumerator DelayDoAtaque () {
		yield return new WaitForSeconds(delayDoAtaque);
		atacando = false;
	}

	public void OlharParaOAlvo () {
		Vector3 alvo = olhandoPara.position;
		alvo.y = this.transform.position.y;
		Quaternion rotacao = Quaternion.LookRotation(alvo - this.transform.position, Vector3.up);
		// Each frame moves a Time.deltaTime*2 fraction toward the target rotation, so the turn
		// eases in.
		transform.rotation = Quaternion.Slerp(this.transform.rotation,rotacao,Time.deltaTime*2);
	}
	
	public void AnguloDeVisao () {
		Vector3 targetDir = jogador.transform.position - this.transform.position;
		int angle = (int) Vector3.Angle(targetDir, transform.forward);
		if(angle < anguloDeVisao / 2) deFrente = true;
		else deFrente = false;
	}

	public IEnumerator Aguardar () {
		this.aguardando = true;
		this.animation.CrossFade("idle");
		float tempoIdle = Random.Range(minTempoIdle, maxTempoIdle);
		yield return new WaitForSeconds(tempoIdle);
		// Clearing cutucado and retargeting the current waypoint lets Patrulhar resume.
		cutucado = false;
		this.aguardando = false;
		this.olhandoPara = wayPointAtual.transform;
	}
	
	public void Chutar (GameObject obj) {
		Vector3 direcao = transform.TransformDirection(Vector3.forward);
		obj.rigidbody.AddForce(direcao * 2000);
	}

	public void OnCollisionEnter (Collision c) {
		if(c.gameObject.CompareTag("Player")) {
			CabecaControlador jogador = (CabecaControlador) c.gameObject.GetComponent(typeof(CabecaControlador));
			olhandoPara = this.jogador.transform;
			cutucado = true;
			// deFrente comes from the last sight check; from the front and not stuck the enemy
			// kicks the player, otherwise an attacking player kills it and a passive one only gets
			// a reply sound.
			if (deFrente) {
				if (vulneravel) {
					if (jogador.EstaAtacando()) Morreu(jogador.gameObject); 
					else sons.Responder();
				} else {
					sons.SomDeAtaque();
					Chutar(jogador.gameObject);
				}
			}
			else {
				if (jogador.EstaAtacando()) Morreu(jogador.gameObject); 
				else sons.Responder();
			}

		}
	}

	public void Morreu (GameObject g) {
		vivo = false;
		audio.pitch = 0.8f;
		sons.Berrar();
		arma.Soltar();
		animation.CrossFade("voando");
		transform.collider.enabled = false;
		rigidbody.useGravity = false;
		// The launch direction runs from the player to a point 4 units above this enemy, so the
		// body flies away and upward.
		Vector3 direcao = (transform.position + new Vector3(0,4,0) - g.transform.position).normalized;
		rigidbody.AddForce(direcao*700);
		// With all constraints removed it can tumble freely; the collider and gravity are already
		// off, and a DropaItem component must exist on this object.
		rigidbody.constraints = 0;
		DropaItem item = (DropaItem) GetComponent(typeof(DropaItem));
		item.Dropar();
		Destroy(gameObject,2f);
	}

}
