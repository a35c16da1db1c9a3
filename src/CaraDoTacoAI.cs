/*
 * Enemy behaviour for a Unity object that walks back and forth along its forward axis, watches for
 * the Player with a short raycast and strikes with a damage collider. Start runs the Caminhar and
 * Atacar coroutines in turn, forever. Update and the collision handlers set the shared flags
 * atacando, naMira, encostou and saiuVoando. Those flags make Caminhar stop and decide whether
 * Atacar loops. A trigger tagged "Dash" launches the object with physics and destroys it one
 * second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CaraDoTacoAI : MonoBehaviour{
	
	public float distanciaDePatrulha;
	public float velocidade = 1;
	public float tempoParado = 3;
	public float tempoDeAtaque = 1;
	public float distanciaParaAtacar=2.5f;
	public float velocidadeDeRotacao = 90;
	public float paciencia = 5;
	
	private bool movimentar = true;
	private Vector3 limiteMaximo;
	private Vector3 limiteMinimo;
	private Vector3 posicaoInicial;
	private Quaternion rotacaoInicial;
	private bool atacando;
	private bool procurando;
	private bool naMira;
	private bool saiuVoando;
	
	public Collider danoCollider;
	
	private GameObject alvo;
	private Vector3 distanciaDoAlvo;
	private Vector3 ultimaPosicao;
	private AudioInimigo sons;
	private bool encostou;
	
	public virtual void  Awake (){
		alvo = GameObject.FindGameObjectWithTag("Player");
		sons = (AudioInimigo)(transform.GetComponent(typeof(AudioInimigo)));
			
		posicaoInicial = transform.position;
		rotacaoInicial = transform.rotation;
		limiteMaximo = transform.position + (transform.TransformDirection (Vector3.forward * distanciaDePatrulha));
		limiteMinimo = transform.position + (transform.TransformDirection (Vector3.forward * -distanciaDePatrulha));
		// The damage collider stays off except during the attack clip in Atacar.
		danoCollider.enabled = false;
	}
	
	public virtual IEnumerator  Start (){
		while (true) {
			yield return StartCoroutine (Caminhar());
			yield return StartCoroutine (Atacar());
		}
	}
	public virtual IEnumerator  Caminhar (){
		while (true) {
			
			if (atacando) yield break;
			if (encostou) yield break;
			if (saiuVoando) yield break;
			
			animation.CrossFade("caminhando");
			float distanciaAtual = Vector3.Distance(posicaoInicial, transform.position);
			
			//se ultrapassar o limite ele não avista o player e volta a andar pra frente	
			if (distanciaAtual > distanciaDePatrulha){
				
				animation.CrossFade("parado");
				float delay = 0;
				while (delay < tempoParado){
					// naMira is only set together with atacando, so leaving here hands control to
					// Atacar.
					if (naMira) yield break;
					delay += Time.deltaTime;
					yield return null;
				}
				
				Vector3 angulos = transform.rotation.eulerAngles;
				angulos.y = (angulos.y+ 180);
				transform.rotation = Quaternion.Euler(angulos);
				// Stepping back to the last in-range position keeps the next distance check from
				// firing again straight away.
				transform.position = ultimaPosicao;
			}
			
			ultimaPosicao = transform.position;
			Vector3 dir = Vector3.zero;
			dir = transform.TransformDirection(Vector3.forward);
			transform.position = transform.position + dir * velocidade * Time.deltaTime;
			yield return null;
		}
	}
	public virtual IEnumerator  Atacar (){
		// atacando is cleared at the end of each pass, so the loop repeats only if Update sees the
		// player again during the waits.
		while (atacando) {
			
			if (saiuVoando) yield break;
			
			animation.CrossFade("pre_ataque");
			yield return new WaitForSeconds(tempoDeAtaque);
			
			
			if (naMira && distanciaDoAlvo.magnitude < distanciaParaAtacar){
				sons.SomDeAtaque();
				animation.Play("ataque");
				danoCollider.enabled=true;
				// The damage collider stays active for the attack clip's length plus one extra
				// second.
				yield return new WaitForSeconds(animation["ataque"].length+1);
				danoCollider.enabled = false;
			}
			
			
			if (! naMira){
				animation.CrossFade("parado");
				float delay = 0;
				while (delay < animation["parado"].length){
					if (naMira) yield break;
					delay += Time.deltaTime;
					yield return null;
				}
			}
			
			// Clearing atacando here returns control to Caminhar through Start's loop.
			atacando = false;
			yield return null;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		Vector3 olho;
		
		olho = transform.position - new Vector3(0, 1.2f, 0); 
		
		
		Vector3 direcaoDaVisua = transform.TransformDirection(new Vector3(0,0, 3));
		
		
		// distanciaDoAlvo is still the previous frame's value, because it is refreshed further
		// down.
		if (distanciaDoAlvo.magnitude <= 6 ){
			
			// Starts a new warning-sound coroutine on every frame the player is within 4 units.
			if (distanciaDoAlvo.magnitude < 4) StartCoroutine(sons.SomDeAviso());
			
			Debug.DrawRay(olho, direcaoDaVisua, Color.red);
			
			RaycastHit visao;
			visao = new RaycastHit();
			if (Physics.Raycast (olho, direcaoDaVisua, out visao, 3)){
				if (visao.transform.CompareTag("Player")){
					atacando = true;
					naMira = true;
				}
				else if(naMira) naMira = false;
			}
			else if(naMira) naMira = false;
		}
		
		// Vector from the player to this object.
		distanciaDoAlvo = transform.position - alvo.transform.position;
		
		if (encostou) EncontrarJogador();
		
	}
	
	public virtual void  EncontrarJogador (){
		
		
		
		if (distanciaDoAlvo.magnitude <= 6){
			Vector3 relativePos = transform.InverseTransformPoint( alvo.transform.position );
			float angle = Mathf.Atan2(relativePos.x, relativePos.z) * Mathf.Rad2Deg;
			
			//rotacao desejada 
			float angleDesejado = velocidadeDeRotacao * Time.deltaTime;
			// The turn is capped at velocidadeDeRotacao × deltaTime. At 90 and 0.02 s per frame
			// that is 1.8° per frame, so a 45° offset takes 25 frames.
			float anglePull = Mathf.Clamp (angle,-angleDesejado,angleDesejado);
			
			this.transform.Rotate(0,anglePull,0);
		}
	}
	
	public virtual void VoltaAPatrulhar(){

		// Only the spawn rotation is restored, not the position.
		this.transform.rotation = rotacaoInicial;
		
		encostou = false;
		atacando = false;
	}
	
	
	public virtual void OnDrawGizmos(){
	 	// alvo is only set in Awake, so these rays show in the editor before play.
	 	if(!alvo){
			Vector3 lDir = transform.TransformDirection(new Vector3(0,0,distanciaDePatrulha));
			
			//referencia das distâncias minimas e maximas
			Debug.DrawRay(transform.position, lDir, Color.yellow);
			Debug.DrawRay(transform.position, -lDir, Color.blue);
			
		}
	}
	
 	public virtual IEnumerator OnCollisionEnter(Collision c){
		
		if (c.gameObject.CompareTag("Player")){

			if (!saiuVoando)animation.CrossFade("parado");
				
			encostou = true;
			// Every player contact starts its own timer, so an earlier timer can clear encostou
			// while a later contact is still recent.
			yield return new WaitForSeconds(paciencia);
			VoltaAPatrulhar();
		}
	}
	
	public  virtual IEnumerator OnTriggerEnter ( Collider c ){
		
		if (c.CompareTag("Dash")){
			saiuVoando = true;
			sons.Berrar();
			animation.Play("desesperado");
			rigidbody.isKinematic = false;
			// Points from the dashing collider toward a spot 4 units above this object, so the
			// push goes away and upward.
			Vector3 direcao = (transform.position + new Vector3(0,4,0)- (c.transform.position)).normalized;
			rigidbody.AddForce(direcao*800);
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
		}
	}
	
}
