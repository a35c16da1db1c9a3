/*
 * Ends a level when the player enters this trigger. It copies the time, integrity, brains and
 * money from the player's GameHUD and CabecaStatus, freezes the player, and after two seconds
 * scores the run and writes career points, money and level progress to PlayerPrefs. The copy must
 * come first because FinalizarNivel destroys the components it reads. Once SalvaConfigs sets
 * acabou, OnGUI draws the results panel. Its buttons either reload this level or store a
 * destination under nivelACarregar and load the scene named anuncios.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FimDoNivel : MonoBehaviour {
	
	private Textos textos;
	private Ad anuncios;
	
	private GameObject jogador;
	private CameraControlador pCamera;
	
	public GUISkin guiSkin;
	
	private GameHUD hud;
	
	private CabecaStatus status;
	private CabecaControlador controlador;
	
	private bool carregando = false;
	
	private bool acabou;
	
	public float pontosPorSegundoDeTempo = 5;
	public int tempoBase = 120;
	public float pontosPorUnidadeDeApodrecimento = 5;
	private int pontosPorCerebro = 10;
	
	public bool ultimaFase;
	
	private int tempoFinal;
	private int pontosFinal;
	private int apodrecimentoFinal;
	private int pontosTotais;
	private int pontosDaCarreira;
	
	private int pontosDosCerebros;
	
	private int pontos;
	private int pontosPorTempo;
	private int pontosPorApodrecimento;
	
	private int nivelAtual;
	private int cerebrosColetados;
	private int dinheiroFinal;
	private int cerebrosNoMapa;
	
	public AudioClip somDeClique;
	
	public string cenaACarregar;
	
	public void  Awake (){
		
		textos = GetComponent(typeof(Textos)) as Textos;
		if (!textos) textos = gameObject.AddComponent(typeof(Textos)) as Textos;
		
		jogador = GameObject.FindGameObjectWithTag("Player");
		pCamera = FindObjectOfType(typeof(CameraControlador)) as CameraControlador;
		
		if (jogador) {
			status = jogador.GetComponent(typeof(CabecaStatus)) as CabecaStatus;
			controlador = jogador.GetComponent(typeof(CabecaControlador)) as CabecaControlador;
		}
		else Debug.Log("jogador não definido");
		
		// The Ad component is added fresh here, and RemoveAnuncio is called on it at the end of
		// SalvaConfigs.
		anuncios = gameObject.AddComponent(typeof(Ad)) as Ad;
		anuncios.ChamaAnuncio();
		
		// Counted in Awake, so cerebrosNoMapa is the number of objects tagged Cerebro present when
		// the level loads.
		ContabilizaCerebros();
		
	}
	
	void OnTriggerEnter(Collider c) {
		if (c.CompareTag("Player")) StartCoroutine(FinalizarNivel());
	}

	public IEnumerator FinalizarNivel (){
		
		audio.Play();
		
		// An object tagged Musica must exist here; its audio is stopped and the object destroyed.
		GameObject musica = GameObject.FindGameObjectWithTag("Musica");
		musica.transform.audio.Stop();
		Destroy(musica);
		
		hud = jogador.GetComponent(typeof(GameHUD)) as GameHUD;
		pCamera.RemoveScript();
		// All values are read before the HUD and status are destroyed below; CalculaPontos later
		// uses only these copied ints.
		tempoFinal = hud.FinalizaContagem();
		apodrecimentoFinal = status.GetVida();
		cerebrosColetados = status.GetCerebros();
		dinheiroFinal = status.GetDinheiroTotal();
		
		status.ParaDeApodrecer();
		controlador.controlavel = false;
		
		Destroy(hud);
		Destroy(status);
		// This is a scaled-time delay, so the results appear two seconds after the trigger while
		// the player is already frozen.
		yield return new WaitForSeconds(2);
		nivelAtual = Application.loadedLevel;
		// In survival mode the final integrity is also stored under vida.
		if (PlayerPrefs.GetInt("sobrevivencia") == 1) PlayerPrefs.SetInt("vida", apodrecimentoFinal);
		CalculaPontos();
		
	}
	
	public void CalculaPontos(){
		
		// Example with the defaults tempoBase 120 and 5 points per second: finishing in 50 s gives
		// (120-50)*5 = 350, and finishing in 130 s gives -50, which is clamped to 0 below.
		pontosPorTempo = (int)((tempoBase - tempoFinal) * pontosPorSegundoDeTempo); //valor máximo a se ganhar por tempo é o tempoBase vezes multiplicador
		if (pontosPorTempo < 0) pontosPorTempo = 0;
		pontosPorApodrecimento = (int)(apodrecimentoFinal * pontosPorUnidadeDeApodrecimento); //valor máximo a se ganhar por apodrecimento é 100 vezes multiplicador
		pontosDosCerebros = cerebrosColetados * pontosPorCerebro;
		
		// Continuing the example with integrity 80 (400 points) and 3 brains (30 points), the
		// total is 780, or 1560 when MenuPrincipal.Premium() is true.
		if (MenuPrincipal.Premium()) pontosTotais = (pontosPorTempo*2) + (pontosPorApodrecimento*2) + (pontosDosCerebros*2);
		else pontosTotais = pontosPorTempo + pontosPorApodrecimento + pontosDosCerebros;
		
		SalvaConfigs();
	}
	
	public void SalvaConfigs(){
		
		// Career points accumulate across levels, and money is the status total read at the finish
		// plus this level's bonus.
		pontosDaCarreira = PlayerPrefs.GetInt("pontosCarreira")+pontosTotais;
		PlayerPrefs.SetInt("pontosCarreira", pontosDaCarreira);
		
		dinheiroFinal += pontosTotais;
		PlayerPrefs.SetInt("dinheiro", dinheiroFinal);
		
		// Here nivelAlcancado can only rise to the larger of its stored value and loadedLevel+1;
		// for example, finishing build index 5 stores 6 unless 6 or more is already there.
		if (PlayerPrefs.HasKey("nivelAlcancado")){
			
			var nAlcancado = PlayerPrefs.GetInt("nivelAlcancado");
			
			var thisLevel = Application.loadedLevel+1;
			if (thisLevel > nAlcancado) PlayerPrefs.SetInt("nivelAlcancado", thisLevel);
			
		} else PlayerPrefs.SetInt("nivelAlcancado", Application.loadedLevel+1);
		
		var cont = Application.loadedLevel + 1;
		// After the step above, nivelAlcancado is at least cont, so nivelContinuar is set only
		// when this level is the furthest reached; finishing index 5 with nivelAlcancado 9 leaves
		// it unchanged.
		if (cont >= PlayerPrefs.GetInt("nivelAlcancado")) PlayerPrefs.SetInt("nivelContinuar", cont);
		
		if (jogador) Destroy(jogador.GetComponent(typeof(CabecaControlador)) as CabecaControlador);
		
		anuncios.RemoveAnuncio();
		
		acabou = true;
		
	}
	
	public void ContabilizaCerebros(){
		
		GameObject[] cerebros = GameObject.FindGameObjectsWithTag("Cerebro");
		cerebrosNoMapa = cerebros.Length;
		cerebrosColetados = 0;
		
	}
	
	public void OnGUI(){
		
		if (guiSkin) GUI.skin = guiSkin;
		// Scales a fixed 1024x600 layout to the real screen, so every Rect below is in those
		// virtual units.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024f, Screen.height / 600f, 1));
		
		if (acabou){
			
			// The box reaches 10 units past each edge so it covers the whole virtual screen behind
			// the panel.
			GUI.Box (new Rect(-10,-10,1044,620), string.Empty);
			
			GUI.BeginGroup(new Rect (96,24,833,552));
			
			GUI.Label (new Rect (162,25,509,57), textos.GetTexto(Texto.NIVEL_COMPLETADO), "msgLevelCompleted");
			
			GUI.Label (new Rect (158,106,517,44), textos.GetTexto(Texto.CEREBROS_COLETADOS)+":", "bgLabel");
			GUI.Label (new Rect (440,106,125,44), cerebrosColetados+"/"+cerebrosNoMapa, "infoPontos");
			GUI.Label (new Rect (572,90,144,76), pontosDosCerebros.ToString(), "bgPontos");
			
			GUI.Label (new Rect (158,191,517,44), textos.GetTexto(Texto.TEMPO_DECORRIDO)+":", "bgLabel");
			GUI.Label (new Rect (440,191,125,44), tempoFinal+" s", "infoPontos");
			GUI.Label (new Rect (572,175,144,76), pontosPorTempo.ToString(), "bgPontos");
			
			GUI.Label (new Rect (158,276,517,44), textos.GetTexto(Texto.INTEGRIDADE)+":", "bgLabel");
			GUI.Label (new Rect (440,276,125,44), apodrecimentoFinal+"%", "infoPontos");
			GUI.Label (new Rect (572,260,144,76), pontosPorApodrecimento.ToString(), "bgPontos");
			
			if (MenuPrincipal.Premium()){
				GUI.Label (new Rect (736,106,60,44), "x 2", "multiplicador");
				GUI.Label (new Rect (736,191,60,44), "x 2", "multiplicador");
				GUI.Label (new Rect (736,276,60,44), "x 2", "multiplicador");
			}
			
			GUI.Label (new Rect (214,343,405,71), textos.GetTexto(Texto.BONUS_TOTAL)+": ", "bgTotalPoints");
			GUI.Label (new Rect (510,343,150,71), pontosTotais.ToString(), "bonusTotal");
			
			if (GUI.Button (new Rect (87,451,118,90), string.Empty, "btSair")) {
				AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
				carregando = true;
				StartCoroutine(CarregaMenuPrincipal());
			}
			
			if (GUI.Button (new Rect (353,445,90,101), string.Empty, "btPlayAgain")) {
				AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
				carregando = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if (GUI.Button (new Rect (600,451,131,90), string.Empty, "btContinue")) {
				AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
				carregando = true;
				// On the last stage the destination comes from cenaACarregar; otherwise it is "#"
				// plus the next build index, e.g. "#4" from index 3.
				if (ultimaFase) StartCoroutine(CarregaProximoNivel(cenaACarregar));
				else StartCoroutine(CarregaProximoNivel("#"+(Application.loadedLevel+1)));
			}
			
			GUI.EndGroup();
			
		}
		
		if (carregando) GUI.Box (new Rect(-10,-10,1044,620), string.Empty, "loading");
		
	}
	
	public IEnumerator CarregaProximoNivel(string n){
	
	PlayerPrefs.SetString("nivelACarregar", n);
	yield return null;
	Application.LoadLevel("anuncios");
	
	}
	
	public IEnumerator CarregaMenuPrincipal(){
		
		int nivelAlcancado = PlayerPrefs.GetInt("nivelAlcancado");
		
		// Players past level 20 go to MenuFloresta: nivelAlcancado 21 picks it, while 20 picks
		// MenuPrincipal.
		if (nivelAlcancado > 20) PlayerPrefs.SetString("nivelACarregar", "MenuFloresta");
		else PlayerPrefs.SetString("nivelACarregar", "MenuPrincipal");
		yield return null;
		Application.LoadLevel("anuncios");
	}
}
