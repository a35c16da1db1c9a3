/*
 * Runs the in-level HUD. A start screen holds the player until COMECAR starts the clock, the
 * decay, player control and the music. Then it draws the integrity bar, the brain and money counts
 * and the clock, plus a pause menu with resume, restart, exit, tilt calibration and a sound
 * toggle. Pausing sets Time.timeScale to 0 and pauses the listener, which also freezes the clock
 * because it is measured with scaled Time.time. FimDoNivel reads the clock through
 * FinalizaContagem and then destroys this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameHUD : MonoBehaviour {

	private Textos textos;
	
	public GUISkin guiSkin;
	
	private CabecaStatus cabecaStatus;
	private CabecaControlador controlador;
	
	public AudioClip somDeClique;
	
	public AudioClip[] sonsInicioPartida;
	
	private int tempoInicial;
	private int tempo;
	private object segundos;
	private object minutos;
	private bool contar;
	
	private bool comecou;
	private bool pausado;
	public bool mostrarHUD = true;
	private bool carregando;
	
	private int nivelAtual;
	private int totalCerebros;
	
	private bool calibrando;
	
	private string textoBtAudio;
	
	public void Awake (){
		// Time.timeScale is global and survives scene loads, so a 0 left by a pause would
		// otherwise freeze this level.
		if (Time.timeScale != 1) Time.timeScale = 1;
		
		textos = GetComponent(typeof(Textos)) as Textos;
		if (!textos) textos = gameObject.AddComponent(typeof(Textos)) as Textos;
		
		cabecaStatus = GetComponent(typeof(CabecaStatus)) as CabecaStatus;
		controlador = GetComponent(typeof(CabecaControlador)) as CabecaControlador;
		SomDeInicio();
		
		GameObject[] cerebros = GameObject.FindGameObjectsWithTag("Cerebro");
		totalCerebros = cerebros.Length;
	
		nivelAtual = Application.loadedLevel;
	}
	
	public void Start (){
		if (AudioListener.volume == 0) textoBtAudio = textos.GetTexto(Texto.SOM_DESLIGADO);
		else textoBtAudio = textos.GetTexto(Texto.SOM_LIGADO);
	}
	
	public void  SomDeInicio (){
		int rand = Random.Range(0, sonsInicioPartida.Length);
		AudioSource.PlayClipAtPoint(sonsInicioPartida[rand], Vector3.zero);
	}
	
	public void Update (){
		if (contar) {
			// This is whole seconds since IniciaContagem; for example, 125 gives minutos 2 and
			// segundos 5, shown as 02:05.
			tempo =(int) (Time.time - tempoInicial);
			segundos = tempo % 60;
			minutos = tempo / 60;
		}
		// Escape works only while the HUD is shown, and PauseToggle does nothing before the start
		// button.
		if (Input.GetKeyDown(KeyCode.Escape) && mostrarHUD) PauseToggle ();
	}
	
	public void OnGUI (){
		
		if (mostrarHUD) {
			
			if (guiSkin) GUI.skin = guiSkin;
			
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024f, Screen.height / 600f, 1));
			
			if (comecou){
				if (!pausado){
					
					// Integrity maps to 114 units per 100, e.g. 50 gives 57. The rect starts at
					// 202 minus the height, so the bar grows upward from y 202.
					float vida = cabecaStatus.GetVida()*114/100;
					
					GUI.Label ( new Rect(39, 202-vida, 23, vida), string.Empty, "barraDeVida");
					GUI.Label (new Rect (0,0,1024,280), string.Empty, "moldura");
					GUI.Label ( new Rect(203, 6, 114, 73), cabecaStatus.GetCerebros()+"/"+totalCerebros, "nCerebros");
					GUI.Label ( new Rect(390, 6, 114, 73), cabecaStatus.GetDinheiroTotal().ToString(), "dinheiro");
					GUI.Label ( new Rect(706, 13, 193, 83),  string.Format("{0:00}:{1:00}", minutos, segundos), "tempo");
					
					if (GUI.Button (new Rect (920,15,80,80), string.Empty,"btPause")) PauseToggle ();
					
				} else {
					
					if (calibrando) {
						GUI.Label ( new Rect(0,276,1024,24), textos.GetTexto(Texto.F001), "mensagemInicial");
						// While calibrating, only the message is drawn, and this return also skips
						// the loading overlay at the end.
						return;
						
					} else {
						
					GUI.Box (new Rect(-10,-10,1044,620), string.Empty);
					GUI.Label ( new Rect(0,74,1024,80), textos.GetTexto(Texto.JOGO_PAUSADO), "pausado");
					GUI.Label ( new Rect(55,155,916,34), textos.GetTexto(Texto.NIVEL)+" "+nivelAtual, "mensagemInicial");
					
					if (GUI.Button ( new Rect(420,206,185,79), textos.GetTexto(Texto.CONTINUE), "botao")) PauseToggle();
					if (GUI.Button ( new Rect(420,311,185,79), textos.GetTexto(Texto.RECOMECAR), "botao")) {
						// Unpausing first restores timeScale 1 and listener audio before the
						// reload.
						PauseToggle();
						carregando = true;
						Application.LoadLevel( Application.loadedLevel);
					}
					if (GUI.Button ( new Rect(420,416,185,79), textos.GetTexto(Texto.SAIR), "botao")) {
						PauseToggle();
						carregando = true;
						StartCoroutine(CarregaMenuPrincipal());
					}
					
					if (GUI.Button (new Rect (920,15,80,80), string.Empty,"btPlay")) PauseToggle ();
				
					if (GUI.Button ( new Rect(140,311,185,79), textos.GetTexto(Texto.CALIBRAR), "botao")) {AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero); StartCoroutine(Calibrar());}
					if (GUI.Button ( new Rect(700,311,185,79), textoBtAudio, "botao")) {ToggleAudio(); AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);} 
					}
				}
				
			} else {
			
			GUI.Label ( new Rect(55,216,916,34), textos.GetTexto(Texto.F004), "mensagemInicial");
			if (GUI.Button ( new Rect(420,261,185,79), textos.GetTexto(Texto.COMECAR), "botao")) {
				// Starting the run begins the clock, makes CabecaStatus start decaying and enables
				// control and attack on CabecaControlador. An object tagged Musica with a
				// TrilhaSonora must exist.
				comecou = true;
				IniciaContagem();
				cabecaStatus.ComecaApodrecer();
				controlador.controlavel= true;
				controlador.ataque = true;
				AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
				
				GameObject musica = GameObject.FindGameObjectWithTag("Musica");
				TrilhaSonora trilha = musica.GetComponent(typeof(TrilhaSonora)) as TrilhaSonora;
				trilha.TocarTrilha();
			}
			
			}
			
		}
			
		if (carregando) GUI.Box(new Rect(-10,-10,1034,610), string.Empty, "loading");
		
	}
	
	public void IniciaContagem (){
		contar = true;
		// Truncated to whole seconds, like the elapsed value in Update.
		tempoInicial =(int) Time.time;
	}
	
	public int FinalizaContagem (){
		contar = false;
		// Stops Update from advancing tempo, so the returned value is the last one computed.
		return tempo;
	}
	
	public void PauseToggle (){
		
		if (comecou) {
			
			AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
			
			pausado = !pausado;
			
			if (pausado) {
				Time.timeScale = 0;
				AudioListener.pause = true;
			} else {
				Time.timeScale = 1;
				AudioListener.pause = false;
			}
			
		}
		
	}

	public IEnumerator Calibrar(){
		calibrando = true;
		
		// The current tilt is saved under inclinacao at once; the wait only delays
		// AlteraInclinacao.
		float inclinacao = Input.acceleration.y;
		PlayerPrefs.SetFloat("inclinacao", inclinacao);
		
		float i = 1.0f;
		// Subtracts fixedDeltaTime once per frame, so the wait is a frame count rather than
		// seconds: with 0.02 it lasts 50 frames. It still runs while timeScale is 0.
		while (i > 0){
			i -= Time.fixedDeltaTime;
			yield return null;
		}
		
		controlador.AlteraInclinacao();
		
		calibrando = false;
	}
	
	public void ToggleAudio(){
		// Only a volume of exactly 1 counts as on; any other value is switched to 1.
		if (AudioListener.volume == 1){
			 
			PlayerPrefs.SetInt("audio", 0);
			AudioListener.volume = 0;
			textoBtAudio = textos.GetTexto(Texto.SOM_DESLIGADO);
		
		} else {
			
			PlayerPrefs.SetInt("audio", 1);
			AudioListener.volume = 1;
			textoBtAudio = textos.GetTexto(Texto.SOM_LIGADO);
			
		}
	}
	
	public IEnumerator CarregaMenuPrincipal(){
		
		int nivelAlcancado = PlayerPrefs.GetInt("nivelAlcancado");
		
		if (nivelAlcancado > 20) PlayerPrefs.SetString("nivelACarregar", "MenuFloresta");
		else PlayerPrefs.SetString("nivelACarregar", "MenuPrincipal");
		yield return null;
		Application.LoadLevel("anuncios");
	}
	
	public void OnApplicationPause (bool pauseStatus){
		// Runs the same for either pauseStatus, so after the app is backgrounded the run stays
		// paused until the player resumes it.
		if (comecou){
			pausado = true;
			Time.timeScale = 0;
			AudioListener.pause = true;
		}
	}
	
}
