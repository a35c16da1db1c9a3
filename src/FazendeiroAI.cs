/*
 * Drives a patrolling enemy that walks back and forth along its starting facing, watches ahead
 * with two raycasts and strikes at the player when it comes into view. Start alternates the
 * Caminhar and Atacar coroutines forever. Update feeds them by setting atacando and naMira from
 * the raycasts, and by turning the enemy toward the player while it is being touched.
 * OnCollisionEnter either sends the enemy flying, drops its item and destroys it, or marks it as
 * touched until VoltaAPatrulhar resets it after paciencia seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FazendeiroAI : MonoBehaviour 
{
	public float distanciaDePatrulha;
	public float velocidade = 1;
	public float tempoParado =3;
	public float delayDeAtaque = 1;
	public float distanciaParaAtacar = 2.5f;
	public float velocidadeDeRotacao = 90f;
	public float paciencia = 5f;
	public float distanciaDaVisao = 5f;
	public ArmaInimigo arma;
	bool movimentar = true;
	Vector3 limiteMaximo;
	Vector3 limiteMinimo;
	Vector3 posicaoInicial;
	Quaternion rotacaoInicial;
	/// <summary>
	/// atacando is raised by Update when a ray hits the player, and lowered at the end of each
	/// Atacar pass or by VoltaAPatrulhar; naMira tracks whether the player is currently in the
	/// rays.
	/// </summary>
	bool  atacando  ;
	bool procurando;
	bool naMira;
	bool saiuVoando;
	CapsuleCollider cs;
	GameObject alvo;
	Vector3 distanciaDoAlvo;
	Vector3 ultimaPosicao;
	AudioInimigo sons;
	bool encostou;
	bool podeGirar = true;

	public void  Awake ()
	{
		alvo = GameObject.FindGameObjectWithTag ("Player");
		sons = (AudioInimigo)GetComponent (typeof(AudioInimigo));
		cs = (CapsuleCollider)GetComponent (typeof(CapsuleCollider));
		posicaoInicial = transform.position;
		rotacaoInicial = transform.rotation;
		limiteMaximo = transform.position + transform.TransformDirection(Vector3.forward * distanciaDePatrulha);
		limiteMinimo =transform.position + transform.TransformDirection(Vector3.forward * -distanciaDePatrulha);
	}

	public IEnumerator Start()
	{
		while (true) 
		{
			// Caminhar returns once an attack, a touch or a launch begins, and Atacar then runs
			// until atacando is cleared.
			yield return StartCoroutine(Caminhar());
			yield return StartCoroutine(Atacar());
		}
	}

	public IEnumerator Caminhar () 
	{			
		while (true) 
		{
			if (atacando)
				yield break;
			if (encostou)
				yield break;
			if (saiuVoando)
				yield break;

			animation.CrossFade("caminhando");
			// calcula a distancia percorrida e volta
			float distanciaAtual = Vector3.Distance(posicaoInicial, 
			                                        transform.position);
			
			// Distance is measured from the spawn point, so the patrol spans distanciaDePatrulha
			// on either side of it; with 3 the walk covers 6 units.
			if (distanciaAtual > distanciaDePatrulha)
			{			
				animation.CrossFade("parado");
				float delay = 0;
				while (delay < tempoParado) 
				{
					if (naMira)
						yield break;
						
					delay += Time.deltaTime;
					yield return null;
				}

				// After the pause the enemy turns 180 degrees and snaps back to the last in-range
				// position, so it never remains past the limit.
				Vector3 rotacao = transform.rotation.eulerAngles;
				rotacao.y += 180;
				transform.rotation = Quaternion.Euler(rotacao);
				transform.position = ultimaPosicao;
								
			}
			// anda pra frente
			ultimaPosicao = transform.position;
			Vector3 dir = Vector3.zero;
			dir = transform.TransformDirection(Vector3.forward); 
			transform.position = transform.position + dir * velocidade * Time.deltaTime;
			yield return null;
		} 
	}

	public IEnumerator Atacar()
	{
		// atacando is cleared at the end of every pass, so the loop repeats only if Update sees
		// the player again during that pass.
		while (atacando)
		{
			if (saiuVoando)
				yield break;

			animation.CrossFade("pre_ataque");
			if (naMira) {

				if ( distanciaDoAlvo.magnitude < distanciaParaAtacar)
				{
					sons.SomDeAtaque();
					StartCoroutine(arma.IniciaAtaque(animation["ataque"].length));
					animation.CrossFade("ataque");
					// While touched, turning toward the player is blocked for 3 seconds after each
					// strike.
					if (encostou)
						StartCoroutine(DelayDoGiro());
					
					yield return new WaitForSeconds(animation["ataque"].length);
					animation.CrossFade("pre_ataque");
					yield return new WaitForSeconds(delayDeAtaque);
				}
			}

			if (!naMira)
			{
				animation.CrossFade("parado");
				float delay = 0;
				while (delay < animation["parado"].length) 
				{
					if (naMira)
						yield break;
					
					delay += Time.deltaTime;
					yield return null;
				}
			}
	
			atacando = false;
			yield return null;
		}
	}




	public void Update()
	{
		if (saiuVoando)
			return;

		// Both rays start 0.6 below the pivot and 0.15 to either side, pointing forward for
		// distanciaDaVisao units.
		float alturaDoRaio = -0.6f;

		Vector3 pontoRaioEsquerdo = transform.TransformPoint(new Vector3(0.15f, alturaDoRaio, 0));
		Vector3	direcao = transform.TransformDirection(new Vector3(0, 0, distanciaDaVisao));
	
		// distanciaDoAlvo is refreshed at the end of Update, so this check uses the previous
		// frame's distance.
		if (distanciaDoAlvo.magnitude <= 6) {

			if ( distanciaDoAlvo.magnitude < 4)
				StartCoroutine(sons.SomDeAviso());
						
			Debug.DrawRay (pontoRaioEsquerdo, direcao, Color.red);
			Vector3 pontoRaioDireito = transform.TransformPoint(new Vector3(-0.15f, alturaDoRaio, 0));
			direcao = transform.TransformDirection(new Vector3(0, 0, distanciaDaVisao));
			Debug.DrawRay (pontoRaioDireito, direcao, Color.red);
			
			RaycastHit raio;
		
			// The right ray is cast only when the left one misses, so raio holds whichever hit
			// succeeded.
			if (Physics.Raycast(pontoRaioEsquerdo , direcao, out raio, distanciaDaVisao)     ||
			    Physics.Raycast(pontoRaioDireito , direcao, out raio, distanciaDaVisao))
			{
				if (raio.transform.CompareTag("Player"))
				{
					atacando = true;
					naMira = true;
				}
				else if(naMira)
					naMira = false;
			}
			else if(naMira)
				naMira = false;
					
		}

		if (alvo)
			distanciaDoAlvo = transform.position - alvo.transform.position;

		if (encostou && podeGirar)
			EncontrarJogador();
	}

	public void EncontrarJogador()
	{
		if (distanciaDoAlvo.magnitude <= 6) {

			Vector3 targetDirection = transform.InverseTransformPoint(alvo.transform.position);
			// Atan2 of the local x and z gives the signed yaw to the player; with
			// velocidadeDeRotacao 90 and a 0.02 s frame the turn is capped at 1.8 degrees, so a
			// target 30 degrees away takes several frames.
			float xAngle = Mathf.Atan2(targetDirection.x, targetDirection.z) *  Mathf.Rad2Deg;
			float maxTurn = velocidadeDeRotacao * Time.deltaTime;
			float turn = Mathf.Clamp(xAngle, -maxTurn, maxTurn);
			transform.Rotate(0, turn, 0);
			
						
		}
	}
		
	public IEnumerator DelayDoGiro()
	{
		podeGirar = false;
		yield return new WaitForSeconds(3);
		podeGirar = true;
		
	}

	public void VoltaAPatrulhar()
	{
		transform.rotation = rotacaoInicial;

		encostou = false;
		atacando = false;
	}

	public void OnDrawGizmos()
	{	
		// alvo is set only in Awake, so these rays show the patrol extents ahead (yellow) and
		// behind (blue) before the game runs.
		if (!alvo)
		{
			Vector3 posicaoInicial = transform.TransformDirection(new Vector3(0, 0, distanciaDePatrulha));
			Debug.DrawRay (transform.position, posicaoInicial, Color.yellow);
			Debug.DrawRay (transform.position, -posicaoInicial, Color.blue);
		}
	}

	/// <summary>
	/// Written as a coroutine so the non-attacking branch can wait paciencia seconds before
	/// resuming patrol.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision c)
	{
		if (c.gameObject.CompareTag ("Player")) 
		{
			CabecaControlador cc = (CabecaControlador)c.gameObject.GetComponent(typeof(CabecaControlador));
			
			if (cc.EstaAtacando())
			{				
				saiuVoando = true;
				sons.Berrar();
				arma.Soltar();
				animation.Play("desesperado");
				

				DropaItem dropaItem = (DropaItem)GetComponent (typeof(DropaItem));
				dropaItem.Dropar ();

				rigidbody.isKinematic = false;
				cs.enabled = false;
				// The push points from the player toward a spot 4 units above the enemy; with the
				// enemy at the origin and the player at (-2,0,0) it is (2,4,0) normalized, times
				// 700.
				Vector3 direcao = (transform.position + new Vector3(0, 4, 0)  - 
				                   c.transform.position).normalized;
				rigidbody.AddForce(direcao * 700);				
				Destroy (gameObject, 1);
			}
			else
			{
				if (!saiuVoando)
					animation.CrossFade("parado");
				encostou = true;
				sons.Responder();

				yield return new WaitForSeconds(paciencia);
				VoltaAPatrulhar();
			}

			
		}
	}
}
