/*
 * Controls an ambush enemy whose capsule trigger starts a bite attack when the player enters it.
 * During the attack the capsule is switched off and a box trigger briefly follows the mouth; a
 * player entering a trigger while atacando is set gets bitten, parented to the mouth and loses
 * control and gravity. After the attack a random rest must pass before podeAtacar allows another
 * one. A threat sound plays when the player comes close, and is not re-armed for 10 to 19 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JacareAI : MonoBehaviour 
{
	Vector3 posTrigger;
	BoxCollider boxTrigger;
	CapsuleCollider sphereTrigger;
	float sphereRadius;
	bool atacando;
	bool mordeu;
	public GameObject jacareParent;
	public GameObject jacare;
	public Transform boca;
	public float minDelay = 2f;
	public float maxDelay = 6f;
	public float velocidadeDeAtaque = 1f;
	bool podeAtacar;
	GameObject jogador;
	int distanciaJogador;
	bool ameacou;
	public AudioClip[] sonsDeAtaque;

	public void Awake ()
	{
		sphereTrigger = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		boxTrigger = (BoxCollider)GetComponent(typeof(BoxCollider));
		podeAtacar = true;
		jogador = GameObject.FindGameObjectWithTag("Player");
	}
	public void Start()
	{		
		posTrigger = sphereTrigger.center;
		sphereRadius = sphereTrigger.radius;
		// The jaw movement animation's playback speed is scaled by velocidadeDeAtaque.
		jacareParent.animation["ataqueJacare"].speed = velocidadeDeAtaque; 	
	}
	 
	public void OnTriggerEnter (Collider c)
	{
		if (c.CompareTag("Player"))
			if (!atacando)
			{
				if (podeAtacar)
					StartCoroutine(Atacar());
			}
			else
				Morder(c.transform);
	}
	 
	public void Update()
	{
		if (atacando)
		{
			boxTrigger.center = transform.InverseTransformPoint(boca.transform.position);
			Vector3 centro = boxTrigger.center;
			// The box is placed at the mouth in local space, then nudged 0.75 forward and 0.05
			// sideways.
			centro.z += 0.75f;
			centro.x += 0.05f;
			boxTrigger.center = centro;
		}
		
		// The cast truncates, so a distance of 6.9 counts as 6 and does not trigger; 5.9 becomes 5
		// and does.
		distanciaJogador = (int)Vector3.Distance(jogador.transform.position, transform.position);
		
		if (distanciaJogador < 6 && !ameacou)
		{
			ameacou = true;
			StartCoroutine(SomDeAmeaca());
		}
			
	}

	public IEnumerator SomDeAmeaca()
	{
		audio.Play();
		// Integer Random.Range excludes its upper bound, giving a wait of 10 to 19 seconds.
		yield return new WaitForSeconds(Random.Range(10, 20));
		ameacou = false;
	}
	 
	public IEnumerator Atacar()
	{	
		if (sonsDeAtaque != null && sonsDeAtaque.Length > 0)
			AudioSource.PlayClipAtPoint(sonsDeAtaque[ Random.Range(0, sonsDeAtaque.Length)], transform.position);

		podeAtacar = false;
		StartCoroutine(AlteraTrigger());
		atacando = true;
		jacare.animation.Play("atacando");
		jacareParent.animation.Play("ataqueJacare");
		
		// Waits one and a half lengths of the bite animation before choosing the follow-up clip.
		yield return new WaitForSeconds(jacare.animation["atacando"].length * 1.5f);
		
		if (mordeu)
			jacare.animation.CrossFade("mordeu");
		else
			jacare.animation.CrossFade("errou");

		yield return new WaitForSeconds(2);
		
		ResetaTrigger();
		atacando = false;	
		StartCoroutine(Descansar());
		jacare.animation.CrossFade("idle");
	}
	 
	 
	public void Morder(Transform jogador)
	{
		mordeu = true;
		jogador.parent = boca.transform;
		CabecaControlador playerScript = (CabecaControlador)jogador.gameObject.GetComponent(typeof(CabecaControlador));
		playerScript.controlavel = false;
		// Gravity, rotation and velocity are cleared, and terrain collision is ignored, so the
		// player stays held at the mouth.
		jogador.rigidbody.useGravity = false;
		jogador.rigidbody.freezeRotation = true;
		jogador.rigidbody.velocity = Vector3.zero;
		GameObject terreno = GameObject.FindGameObjectWithTag("Terreno");
		Physics.IgnoreCollision(terreno.collider,jogador.collider);
		
	}
	 
	public IEnumerator AlteraTrigger()
	{
		sphereTrigger.enabled = false;
		// The box stays off for 0.3 s, then is live for 0.2 s, so a bite from the box can register
		// only in that window.
		yield return new WaitForSeconds(0.3f);
		boxTrigger.enabled = true;
		yield return new WaitForSeconds(0.2f);
		boxTrigger.enabled = false;
	}

	public void ResetaTrigger()
	{
		sphereTrigger.enabled = true;
	}

	public IEnumerator Descansar()
	{
		// Float Random.Range here includes both ends, so the rest falls between minDelay and
		// maxDelay seconds.
		float delay = Random.Range(minDelay, maxDelay);
		yield return new WaitForSeconds(delay);	
		sphereTrigger.enabled = false;
		podeAtacar = true;
		sphereTrigger.enabled = true;				
	}
}
