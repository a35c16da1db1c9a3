/*
 * Makes a stationary cow that counts up to tempoIdle and then runs a timed gas attack. The attack
 * emits particles at 3 s, enables the trigger capsule at 3.5 s, stops emitting at 4.5 s and
 * disables the capsule at 5 s. Players entering the capsule are pushed away, and those staying
 * inside take damage at fixed intervals. A moo plays every intervaloDoMugido seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VacaAI : MonoBehaviour {

	public float tempoIdle = 7.0f;

	public float multiplicadorDeApodrecimento = 2.0f;

	public ParticleEmitter particulas;
	
	public float forcaDoGas = 600;

	public int dano = 2;

	public float delayDoDano = 1.0f;

	public bool randomica = true;

	public AudioClip mugido;

	public float intervaloDoMugido = 15;

	private float mugir;
	
	private float tempoDoDano;

	private bool atacando = false;

	private float tempoParaAtacar = 0;

	private CapsuleCollider cc;

	private CabecaStatus cabecaStatus;
	
	public void Awake () {
		this.tempoParaAtacar = 0;
		if (particulas.emit) particulas.emit = false;
		cc = (CapsuleCollider) GetComponent(typeof(CapsuleCollider));
		// The capsule is the gas hit area, enabled only inside Atacar.
		cc.enabled = false;
	}

	public IEnumerator Start () {
		if (randomica) {
			//---- para esperar um instante antes do primeiro peido e não coincidir com os outros
			float delayDeInicio = Random.Range(0, 2.5f);	
			yield return new WaitForSeconds(delayDeInicio);
			// Resetting after the random wait delays the first attack; a 1.8 s wait with tempoIdle
			// 7 puts the first gas near 8.8 s.
			this.tempoParaAtacar = 0;

		}
		// Integer Random.Range gives 0 to 4, so with the default interval the first moo comes 11
		// to 15 seconds later.
		mugir = Random.Range(0,5);
	}
	
	public void Update () {
		//--- vai cuspindo gás, enquanto o tempo vai passando
		if (!atacando) {
			// atacando stays true for the whole coroutine, so only one attack runs at a time.
			if (this.tempoParaAtacar < tempoIdle) this.tempoParaAtacar += Time.deltaTime;
			else StartCoroutine(Atacar());
		}

		if (tempoDoDano > 0) tempoDoDano -= Time.deltaTime;

		mugir += Time.deltaTime;
		if (mugir > intervaloDoMugido) {
			AudioSource.PlayClipAtPoint(mugido, transform.position);
			mugir = 0;
		}
	}
		
	public IEnumerator Atacar () {
		atacando = true;
		animation.CrossFade("atacando");
		yield return new WaitForSeconds(3.0f);
		particulas.emit = true;
		this.audio.Play();
		yield return new WaitForSeconds(0.5f);
		cc.enabled = true;
		yield return new WaitForSeconds(1.0f);
		particulas.emit = false;
		yield return new WaitForSeconds(0.5f);
		cc.enabled = false;
		animation.CrossFade("idle");
		this.tempoParaAtacar = 0;
		atacando = false;
		
	}
	
	public void OnTriggerEnter (Collider c) {
		if (c.CompareTag("Player")) {
			GameObject player = c.gameObject;
			if(!cabecaStatus) cabecaStatus = (CabecaStatus) player.GetComponent(typeof(CabecaStatus));
			Vector3 direcao = (transform.position + new Vector3(0,4,0) - player.transform.position).normalized;
			// Pushes the player along the line from a point 4 units above the cow through the
			// player.
			player.transform.rigidbody.AddForce(-direcao*forcaDoGas);
		}
	}

	public void OnTriggerStay (Collider c) {
		if (c.CompareTag("Player") && tempoDoDano <= 0) {
			// cabecaStatus is set on the first player entry; with defaults this deals 2 damage
			// once per second.
			cabecaStatus.AplicaDano(dano);
			tempoDoDano = delayDoDano;
		}
	}

}
