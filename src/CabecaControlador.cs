/*
 * Drives a rolling head through its Rigidbody. FixedUpdate pushes it from device tilt on Android
 * or iPhone and from the Horizontal and Vertical axes elsewhere, while LateUpdate spins it to
 * match the distance travelled and keeps a shadow above it. A dash is a two-step gesture: Update
 * sends the press to PreAtaque, which arms the dash only if the press lands near the head and life
 * exceeds the cost. Update sends the release to IniciaAtaque, which runs ProcessaDash. During a
 * dash, player control is off, colliders tagged ColliderDestrutivel become triggers, and energy is
 * spent through CabecaStatus.
 */
using System.Collections;
using System;

[System.Serializable]
public class CabecaControlador : UnityEngine.MonoBehaviour
{

//VARIAVEIS
//PRIVADAS
	private float forcaInicial;
	private UnityEngine.Vector3 posToqueInicial;
	private UnityEngine.Vector3 posToqueFinal;

	private bool podeAtacar;
	private CabecaStatus status;
	private UnityEngine.Camera gameCamera;
	private SonsZumbi sons;
	private bool atacando;
	
	private Ad anuncios;
	
	/// <summary>
	/// Tilt offset read from the PlayerPrefs key inclinacao; it is subtracted from the Y
	/// acceleration so the calibrated hold counts as no movement.
	/// </summary>
	private float inclinacaoDoAparelho;


//Variáveis para controlar a velocidade da rolagem da cabeca

	private float circ;
    private UnityEngine.Vector3 previousPosition;
    
// Variáveis para controlar o choque
	private UnityEngine.GameObject[] destrutiveis;
                
// Variáveis para corrigir o efeito de curva da cabeça difícil de controlar
// (algumas explicacoes aqui: http://answers.unity3d.com/questions/517363/rigidbodycentreofmass.html)
	private UnityEngine.Vector3 centroDeMassa;
	

//PUBLICAS
	public float offsetDaSombra = 1.5f;

	public float velAtaque = 200;
	public float custoDoAtaque = 10;
	public float forca = 10.0f;
	public bool controlavel;
	public bool ataque;
	public UnityEngine.GameObject sombra;
	public float sensibilidade = 1.0f;
	public UnityEngine.GameObject audioListener;
	public UnityEngine.ParticleEmitter particulas;
	
	public virtual void  Awake (){
	
		status = (CabecaStatus) GetComponent(typeof(CabecaStatus));
		gameCamera = (UnityEngine.Camera) UnityEngine.Object.FindObjectOfType(typeof(UnityEngine.Camera));
		sons = (SonsZumbi) GetComponent(typeof(SonsZumbi));
		
		// Adds a fresh Ad component here rather than finding an existing one, so this head owns
		// its own ad instance.
		anuncios = (Ad) gameObject .AddComponent(typeof(Ad));
	}

	public virtual void  Start (){
	
		if (sombra){
			sombra = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(sombra, transform.position, UnityEngine.Quaternion.identity);
			// Tilts the shadow copy 90 degrees on X so it lies flat on the ground.
			int a = 90;		
			UnityEngine.Quaternion angulo = sombra.transform.localRotation;
			UnityEngine.Vector3 euler = angulo.eulerAngles;
			euler.x = a;
			angulo.eulerAngles = euler;
			sombra.transform.localRotation = angulo;
		}
		
		if(audioListener) audioListener = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(audioListener, transform.position, UnityEngine.Quaternion.identity);
		
		// Keeps the starting force so ResetaForca and GetVelocidadePadrao can return to it after
		// forca is changed.
		forcaInicial = forca;
		AlteraInclinacao();
		
		//Calcula a circunferência da esfera, usada em Update() para calcular o movimento de rolagem.
		circ = 2 * (float) Math.PI * gameObject .collider.bounds.extents.x;
        previousPosition = transform .position;
        
        // Collected once at start, so obstacles tagged later are not affected by dashes.
        destrutiveis = UnityEngine.GameObject.FindGameObjectsWithTag("ColliderDestrutivel");
        
		//Altera o centro de massa (para dificultar o efeito de curva da cabeca)
		centroDeMassa = rigidbody.centerOfMass;
		
		StartCoroutine(MostraAnuncio());
	}

	public virtual void  AlteraInclinacao (){
	
		inclinacaoDoAparelho = UnityEngine.PlayerPrefs.GetFloat("inclinacao");
	}

	public virtual void  Update (){
	
		if (audioListener) audioListener.transform.position = transform.position;
		
		// Reassigns the value captured in Start whenever the rigidbody reports a different one,
		// pinning the centre of mass.
		if (rigidbody.centerOfMass != centroDeMassa) rigidbody.centerOfMass = centroDeMassa;
		
		if (ataque){
		
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer){


			
				if (UnityEngine.Input.touchCount > 0){
				
					if(UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began){
						UnityEngine.Vector2 toque = UnityEngine.Input.GetTouch(0).position;
						PreAtaque(toque);
					}
					
				
					if(UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended){
						// Stores the release in screen pixels; ProcessaDash turns it into a world
						// point with a raycast.
						posToqueFinal = (UnityEngine.Vector3) UnityEngine.Input.GetTouch(0).position;
						IniciaAtaque();
					}
				}
			}
			else{
			
				if(UnityEngine.Input.GetMouseButtonDown(0)){
					
					UnityEngine.Vector2 toque = (UnityEngine.Vector2) UnityEngine.Input.mousePosition;
					PreAtaque(toque);
				}
				
				if(UnityEngine.Input.GetMouseButtonUp(0)){
					posToqueFinal = UnityEngine.Input.mousePosition;
					IniciaAtaque();
				}
			
			}	
		}
	}

	public virtual void  PreAtaque (UnityEngine.Vector2 toque){
	
		UnityEngine.Ray ray = gameCamera.ScreenPointToRay(toque);
		UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
		
		if(UnityEngine.Physics.Raycast(ray, out hit)){
		
			float distanciaEscolhida = UnityEngine.Vector3.Distance(hit.point, transform.position);
			
			// The press must hit a collider within 1.5 units of the head's centre, and life must
			// be strictly above the cost. The head's position, not the hit point, becomes the dash
			// start.
			if (distanciaEscolhida < 1.5f && status.GetVida() > custoDoAtaque) {
			

			
				podeAtacar = true;
				posToqueInicial = transform .position;

				// Removes the current ad and restarts the 1.5 second timer that shows it again.
				anuncios.RemoveAnuncio();
				
				StartCoroutine(MostraAnuncio());
			}
		}
	}

	public virtual void  IniciaAtaque (){
	
		if(podeAtacar && status.GetVida() > custoDoAtaque)
			StartCoroutine(ProcessaDash());
	}
	
	public virtual IEnumerator  MostraAnuncio (){
		
		yield return new UnityEngine.WaitForSeconds(1.5f);
		
		anuncios.ChamaAnuncio();
	}
	
	public virtual void  LateUpdate (){
				
		
		if (sombra) sombra.transform.position = transform.position + new UnityEngine.Vector3(0, offsetDaSombra, 0);
		
		
		// Implementa o movimento de rolagem da cabeca
		UnityEngine.Vector3 posAtual = transform.position - previousPosition;
        // The axis is the movement turned 90 degrees about world Y, and dividing by the
        // circumference then multiplying by 360 gives degrees. For example, a 0.5 unit move along
        // X with radius 0.5 gives circ of about 3.14 and a Z rotation of about -57 degrees.
        UnityEngine.Vector3 axis = new UnityEngine.Vector3(posAtual.z,0, -posAtual.x);
        transform .Rotate(axis / circ * 360, UnityEngine.Space.World);
        previousPosition = transform .position;
	}

	public virtual void  FixedUpdate (){
	
		if(controlavel) Rolar();
	}




//MÉTODOS PRIVADOS
	private void  Rolar (){
	
		UnityEngine.Vector3 movimento = UnityEngine.Vector3.zero;
	
		if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer){
		
		
			movimento.x = UnityEngine.Input.acceleration.x * sensibilidade ;
			movimento.z = (UnityEngine.Input.acceleration.y - inclinacaoDoAparelho) * sensibilidade;
			
			// Only long vectors are clamped. A tilt of (0.8, 0.9) with sensibilidade 1 has squared
			// length 1.45 and is cut to length 1, so the force on mobile never exceeds forca.
			if (movimento.sqrMagnitude > 1) movimento.Normalize();
		}
		else{
			movimento.x = UnityEngine.Input.GetAxis("Horizontal");
			movimento.z = UnityEngine.Input.GetAxis("Vertical");
		}
		
		rigidbody.AddForce(movimento * forca);
	}

	public virtual void  ResetaForca (){
	
		forca = forcaInicial;
	}

	public virtual int  GetVelocidadePadrao (){
	
		return (int) forcaInicial;
	}

	public virtual IEnumerator  ProcessaDash (){
		
		UnityEngine.Ray ray = gameCamera.ScreenPointToRay(posToqueFinal);
		UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
		
		if(UnityEngine.Physics.Raycast(ray, out hit)) posToqueFinal = hit.point;
		float distancia = UnityEngine.Vector3.Distance(posToqueInicial, posToqueFinal);
		// Disarmed before the distance test, so a short swipe uses up the press without dashing.
		podeAtacar = false;

		// The release must land more than 1.75 units from where the head was at the press.
		if(distancia > 1.75f){
		
			//Faz o dash
			sons.Ataque();
			controlavel = false;
			
			
			// Desabilita o colider dos obstáculos que podem ser destruidos pela cabeça
			if (destrutiveis != null)
			    foreach (UnityEngine.GameObject d in destrutiveis) 
					if (d != null)
						d.collider.isTrigger = true;
					
			
			
			atacando = true;
			status.GastaEnergia((int) custoDoAtaque);
			particulas.emit = true;
			// Flattens the target to the head's height so the push is horizontal.
			posToqueFinal.y = transform.position.y;
			
			UnityEngine.Vector3 direcao = (posToqueFinal - transform .position).normalized;
			float moveDirecao = UnityEngine.Vector3.Dot(rigidbody.velocity, direcao);
			
			rigidbody.AddForce(direcao * velAtaque);
			// Destructible colliders stay triggers and particles emit for half a second, then both
			// are restored.
			yield return new UnityEngine.WaitForSeconds(.5f);
			
			particulas.emit = false;
			
			// Restaura o colider dos obstáculos que podem ser destruidos pela cabeça
			if (destrutiveis != null)
			    foreach (UnityEngine.GameObject d in destrutiveis) 
					if (d != null)
						d.collider.isTrigger = false;
			
			atacando = false;
			// Control returns only while life is above zero.
			if(status.GetVida() > 0) controlavel = true;
		}
	}
	
	public virtual bool  EstaAtacando (){
		return atacando;
	}
}
