/*
 * Implements a pickup that bobs in place until the player touches it, then runs a timed boost.
 * OnTriggerEnter starts the Aciona coroutine, which raises the controller force, fully heals the
 * player, stops rotting, speeds up the music and hides the pickup. While mudarCor is set, Update
 * keeps the object on the player and flashes the head's color. After duracaoDoEfeito seconds the
 * coroutine undoes these changes and destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bacon : MonoBehaviour{
	
	public AudioClip[] som;
	public float duracaoDoEfeito=20;
	public GameObject sombra;
	public float multiplicadorDaVelocidade=1.2f;
	public ParticleEmitter particulas;	
	
	private GameObject cabeca;
	
	private CabecaControlador controlador;

	private bool ativado = false;
	private bool mudarCor = false;
	
	private GameObject jogador;
	private int velocidadeNormal;
	
	public float duracao = 0.3f;
	public Color color0;
	public Color color1;	
	private Color corOriginal;
	
	private float yInicial;
	// Use this for initialization
	public virtual void Start () {
		ativado = false;
		mudarCor = false;
		yInicial = transform.position.y;
	}
	
	// Update is called once per frame
	public virtual void Update () {		
		if(mudarCor){		
			transform.position = jogador.transform.position;	
			
			// phi sweeps from 0 to 1 and back every 2*duracao seconds; with duracao 0.3 and
			// Time.time 0.45, PingPong gives 0.15 and phi is 0.5, halfway between the colors.
			float phi = Mathf.PingPong(Time.time, duracao) / duracao;
			cabeca.renderer.material.color = Color.Lerp(color0, color1, phi);
	
		  	// If the force has returned to the default speed during the effect, the boost is
		  	// applied again.
		  	if(controlador.forca == velocidadeNormal)
				controlador.forca *= multiplicadorDaVelocidade;
		}
		
		if(!ativado){
			Vector3 pos = transform.position; 
			// The bob height runs from 0 to 0.12 above the start and back; Time.time/15 reaches
			// 0.12 after 1.8 seconds.
			pos.y = Mathf.PingPong(Time.time/15 , 0.12f) + yInicial;
			transform.position = pos;			
		}
			
	}
	
	public virtual void OnTriggerEnter ( Collider c  ){
		
		if( c.CompareTag("Player") && !ativado ){						
			jogador = c.gameObject;
			StartCoroutine(Aciona());
		}
	}
	
	public virtual IEnumerator Aciona(){
	    ativado = true;
		CabecaStatus cs = (CabecaStatus)jogador.GetComponent(typeof(CabecaStatus));
		controlador = (CabecaControlador)jogador.GetComponent(typeof(CabecaControlador));
		controlador.forca *= multiplicadorDaVelocidade;			
		velocidadeNormal = controlador.GetVelocidadePadrao();
		
		cabeca = cs.gameObject;			
		corOriginal = cabeca.renderer.material.color;

		mudarCor = true;
		
		particulas.minSize = 0.3f;
		particulas.maxSize = 0.5f;
		particulas.minEnergy = 0.5f;
		particulas.maxEnergy = 0.5f;
		particulas.minEmission = 20;
		particulas.maxEmission = 30;			
		
		cs.AddVida((int)cs.vidaMax);
		cs.apodrecer = false;					
		
		int sorteio = Random.Range(0,som.Length);
		AudioSource.PlayClipAtPoint(som[sorteio], jogador.transform.position);
		
		GameObject musica = GameObject.FindGameObjectWithTag("Musica");		
		if(musica)
			musica.audio.pitch = 1.5f;
		
		// Only the renderer, collider and shadow are removed, so the object lives on to finish
		// this coroutine.
		Destroy((MeshRenderer)GetComponent(typeof(MeshRenderer)));	
		Destroy((BoxCollider)GetComponent(typeof(BoxCollider)));	
		Destroy(sombra);
		
		yield return new WaitForSeconds( duracaoDoEfeito );
		controlador.ResetaForca();
		cs.apodrecer = true;
		if(musica)
			musica.audio.pitch = 1f;
		particulas.emit = false;
		mudarCor = false;
		cabeca.renderer.material.color = corOriginal;		
		
		yield return new WaitForSeconds( particulas.maxEnergy );		
		Destroy(gameObject);		
	}
	
	public virtual void Main(){}
}
