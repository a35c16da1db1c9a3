using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuPrincipal : MonoBehaviour
{
	private Textos textos;
	private bool carregando;
	private bool saindo;
	private bool sair;
	private bool listaDeNiveis;
	private bool options;
	private bool creditos;
	private bool idioma;
	public GUISkin customGUI;
	
	public bool desbloquearNiveis;
	public AudioClip somDeClique;
	private string textoBtAudio;
	private string textoBtDicas = "Tips on";
	private int nivelContinuar;
	private int numNiveis;
	private int nivelAlcancado;
	private Ad anuncios;
	public string versaoDoJogo;
	private bool calibrando;

	private int posIniciaDeslize;
	private int posIni;
	private int xGrupoNiveis;
	private int xToqueInicial;
	private int xDiferenca;
	private int paginaAtiva = 1;
	private bool podeDeslizar;
	private int distanciaMinSwipe;
	private Vector2 posTouchBegan;
	private Vector2 posTouchEnded;

	private Loja loja;
	[System.NonSerialized]
	private static bool samsungAppStore;
	[System.NonSerialized]
	private static bool vPremium;
	
	public static bool Premium()
	{
		return vPremium;
	}
	
	public static bool SamsungAppStore()
	{
		return samsungAppStore;
	}
	
	public void Awake()
	{
		textos = GetComponent<Textos>();
		if(!textos) textos = gameObject.AddComponent<Textos>();
		carregando = false;
		// This assumes the build holds seven scenes that are not playable levels. It counts from
		// scene 0, which the level loops skip.
		numNiveis = Application.levelCount-7;
		
		//para a sobrevivência
		PlayerPrefs.SetInt("sobrevivencia", 0);
		
		if(PlayerPrefs.HasKey("nivelAlcancado"))
		nivelAlcancado = PlayerPrefs.GetInt("nivelAlcancado");
		else
		nivelAlcancado = 1;
		
		anuncios = gameObject.AddComponent<Ad>();
		anuncios.RemoveAnuncio();
		// A drag must be longer than a sixth of the screen width to count as a page swipe. On a
		// 1200 px wide screen that is 200 px.
		distanciaMinSwipe = Screen.width/6;		
		
		loja = GetComponent<Loja>();
	}
	
	public void Start()
	{
		if (PlayerPrefs.HasKey("audio")) {
		
			if (PlayerPrefs.GetInt("audio") > 0) {
				textoBtAudio = textos.GetTexto(Texto.SOM_LIGADO);
				AudioListener.volume = 1;
			}
			else
			{
				textoBtAudio = textos.GetTexto(Texto.SOM_DESLIGADO);
				AudioListener.pause = true;
				AudioListener.volume = 0;
			}
			
		} else {
			textoBtAudio = textos.GetTexto(Texto.SOM_LIGADO);		
		}
		
		if (PlayerPrefs.HasKey("mostrarDicas")) {
			int dicasOff = PlayerPrefs.GetInt("mostrarDicas");		
			if(dicasOff != 1) {				
				textoBtDicas = textos.GetTexto(Texto.DICAS_DESLIGADO);
			} else {
				textoBtDicas = textos.GetTexto(Texto.DICAS_LIGADO);
			}
		} else {
			textoBtDicas = textos.GetTexto(Texto.DICAS_LIGADO);
		}
		
		if (!PlayerPrefs.HasKey("firstPlay")) { PlayerPrefs.SetInt("firstPlay", 0); }
		if (PlayerPrefs.HasKey("nivelContinuar")) { nivelContinuar = PlayerPrefs.GetInt("nivelContinuar"); }
		
		// Continue never loads a scene above 40, even when the saved value is higher.
		if(nivelContinuar > 40) nivelContinuar = 40;
				
		// The first run saves the current y tilt as the baseline, the reading that Calibrar saves
		// and CabecaControlador subtracts.
		if(!PlayerPrefs.HasKey("inclinacao"))
		{
			float inclinacaoY = Input.acceleration.y;
			
			PlayerPrefs.SetFloat("inclinacao", inclinacaoY);
		}
	}
	
	public void Update()
	{		
		//checa se o usuário apertou 'voltar'
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Back only opens or closes the exit prompt when the main screen is showing. Inside
			// any panel or the store it acts as Voltar.
			if(!listaDeNiveis && !options && !creditos && !loja.EstaAberta())
			{		
				if(!sair)
				{
					AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
					sair = true;
				}
				else
					sair = false;
			}
			else
				Voltar();
		}
		
		// podeDeslizar turns on 0.15 s after the list opens. This keeps the tap that opened it
		// from being read as a drag.
		if(listaDeNiveis && podeDeslizar)
		{
			if(Input.GetMouseButtonDown(0))
			{
				posIniciaDeslize = xGrupoNiveis;
				// The offset from pointer to list is kept so the list moves with the finger and
				// does not jump to the pointer's x.
				xDiferenca = (int)(xGrupoNiveis - Input.mousePosition.x);			
				posTouchBegan = (Vector2)Input.mousePosition;
			}
			if(Input.GetMouseButton(0))
				xGrupoNiveis = (int)(Input.mousePosition.x + xDiferenca);			
			if(Input.GetMouseButtonUp(0))
			{
				posTouchEnded = (Vector2)Input.mousePosition;
				AnimarListaDeNiveis();
			}				
		}		
	}

	public void OnGUI()
	{				
		// The store draws its own UI, so the menu draws nothing while the store is open.
		if(loja.EstaAberta()) return;
		
		if(customGUI) GUI.skin = customGUI;
		
		//dimensões da tela
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024f, Screen.height / 600f, 1));
		
		// The full-screen box is 10 units larger on each side, so no edge shows after scaling.
		GUI.Box(new Rect(-10,-10,1044,620), string.Empty);
		
		if(!sair)
		{
			if(!listaDeNiveis && !options && !creditos)
			{
				//Twitter			
				if(GUI.Button(new Rect(25,512,64,64), string.Empty, "twitter"))
				{
					Application.OpenURL("https://twitter.com/intent/user?screen_name=RenraniaInt");
				}			
				
				if(!Premium())
				{			
					//botão que leva ao premium
					if(GUI.Button(new Rect(40,30,180,152), string.Empty, "btGetPremium"))
					{	
						if(SamsungAppStore())
						{
							Application.OpenURL("samsungapps://ProductDetail/com.RenraniaInteractive.RollingHeadPremium");
						}
						else
						{
							Application.OpenURL("market://details?id=com.RenraniaInteractive.RollingHeadPremium");			
						}
					}
					GUI.Label(new Rect(40,182,180,32), textos.GetTexto(Texto.SEM_ANUNCIOS), "textoZombieEsq");
					GUI.Label(new Rect(40,210,180,32), textos.GetTexto(Texto.ITENS_EXCLUSIVOS), "textoZombieEsq");
					GUI.Label(new Rect(40,238,180,32), textos.GetTexto(Texto.DOBRO_DE_OURO), "textoZombieEsq");
				}
				//Loja
				if(GUI.Button(new Rect(680,420,130,160), string.Empty, "btLoja"))
				{
					AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
					StartCoroutine(loja.AbrirLoja());
				}				
				GUI.Label(new Rect(90, 534,180,24), textos.GetTexto(Texto.SIGA_NOS), "nomeCreditos");
				
				//Logo
				GUI.Label(new Rect(357,24,311,231), string.Empty, "logo");
				
				//botões de Jogar / Selecionar Nível
				GUI.BeginGroup(new Rect(399,276,226,280));
				// nivelContinuar is 0 when no key was saved. In that case Play starts scene 1.
				if(nivelContinuar > 0)
				{
					if(GUI.Button(new Rect(0,0,226,97), textos.GetTexto(Texto.CONTINUE), "botao"))
					{  
						AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
						carregando = true;    
						// The ad call comes before LoadLevel, so it runs while the scene change is
						// queued.
						anuncios.ChamaAnuncio();
						Application.LoadLevel(nivelContinuar);
					}
				}
				else
				{
					if(GUI.Button(new Rect(0,0,226,97), textos.GetTexto(Texto.JOGAR), "botao"))
					{  
						AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
						carregando = true;    
						anuncios.ChamaAnuncio();
						Application.LoadLevel(1);
					}
				}				
				
				if(GUI.Button(new Rect(21,110,185,79), textos.GetTexto(Texto.SELECIONAR_NIVEL), "botao"))
				{
					AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
					StartCoroutine(AtivarListaDeNiveis());
				}
				GUI.EndGroup();
				
				//Options
				if(GUI.Button(new Rect(863,475,148,107), string.Empty, "botaoOptions"))
				{
					AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
					options = true;
				}
			}
			else
			{
				GUI.Box(new Rect(-10,-10,1044,620), string.Empty);
				if(listaDeNiveis)					
					ListaDeNiveis();
				
				if(options)
				{
					if(!idioma)
					{
						GUI.Label(new Rect(0,55,1024,60), textos.GetTexto(Texto.OPCOES), "titulosMenu");
						
						if(calibrando)
							GUI.Label(new Rect(0, 276, 1024, 24), textos.GetTexto(Texto.F001), "textoSair");
						else
						{
							//Audio
							if(GUI.Button(new Rect(280,185,185,79), textoBtAudio, "botao"))
							{								
								ToggleAudio();
								AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
							}
							
							//Tutorial
							if(GUI.Button(new Rect(560,185,185,79), textoBtDicas, "botao"))
							{								
								ToggleTutorial();
								AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
							}
							
							//Calibrar
							if(GUI.Button(new Rect(280,300,185,79), textos.GetTexto(Texto.CALIBRAR), "botao"))
							{
								AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
								StartCoroutine(Calibrar());
							}
							
							//Idioma
							if(GUI.Button(new Rect(560,300,185,79), textos.GetTexto(Texto.IDIOMA), "botao"))
							{
								AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);							
								idioma = true;
							}
							
							//Creditos
							if(GUI.Button(new Rect(420,415,185,79), textos.GetTexto(Texto.CREDITOS), "botao"))
							{
								AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
								creditos = true;
								options = false;
							}
						} //	fim Calibrando
					} else { //	inicio Idioma
						GUI.Label(new Rect(0,55,1024,60), textos.GetTexto(Texto.IDIOMA), "titulosMenu");
					
						if(GUI.Button(new Rect(280,185,185,79), "English", "botao"))
						{
							AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
							textos.Traduzir("ingles");
							AtualizaTextos();
						}
						
						if(GUI.Button(new Rect(560,185,185,79), "Portugues", "botao"))
						{
							AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
							textos.Traduzir("portugues");
							AtualizaTextos();
						}
					}
				} //	fim options
					
				if(creditos)
				{
					GUI.Label(new Rect(0,55,1024,60), textos.GetTexto(Texto.CREDITOS), "titulosMenu");
					
					//Design de Nivel
					GUI.BeginGroup(new Rect(24,168,380,148));
					GUI.Label(new Rect(0,0,380,40), "- " + textos.GetTexto(Texto.DESIGN_NIVEL) + " -", "funcaoCreditos");
					GUI.Label(new Rect(0,40,380,30), "Ana Souza", "nomeCreditos");
					GUI.Label(new Rect(0,80,380,30), "Bruno Lima", "nomeCreditos");
					GUI.Label(new Rect(0,120,380,30), "Davi Rocha", "nomeCreditos");
					GUI.EndGroup();
						
					//Design 2D
					GUI.BeginGroup(new Rect(395,168,278,109));
					GUI.Label(new Rect(0,0,278,41), textos.GetTexto(Texto.DESIGN_2D), "funcaoCreditos");
					GUI.Label(new Rect(0,40,278,31), "Bruno Lima", "nomeCreditos");
					GUI.Label(new Rect(0,80,278,31), "Davi Rocha", "nomeCreditos");
					GUI.EndGroup();
					
					//Ilustracoes
					GUI.BeginGroup(new Rect(660,168,342,148));
					GUI.Label(new Rect(0,0,342,40), "- " + textos.GetTexto(Texto.ILUSTRACOES) + " -", "funcaoCreditos");
					GUI.Label(new Rect(0,40,342,30), "Elias Prado Nunes", "nomeCreditos");
					GUI.EndGroup();
					
					//Design de Som
					GUI.BeginGroup(new Rect(19,352,361,78));
					GUI.Label(new Rect(0,0,361,41), "- " + textos.GetTexto(Texto.DESIGN_SOM) + " -", "funcaoCreditos");
					GUI.Label(new Rect(0,40,361,31), "ana souza", "nomeCreditos");
					GUI.EndGroup();
					
					//Design 3D
					GUI.BeginGroup(new Rect(368,352,273,78));
					GUI.Label(new Rect(0,0,273,40), textos.GetTexto(Texto.DESIGN_3D), "funcaoCreditos");
					GUI.Label(new Rect(0,40,273,30), "Bruno Lima", "nomeCreditos");
					GUI.EndGroup();

					//Programacao
					GUI.BeginGroup(new Rect(631,352,371,78));
					GUI.Label(new Rect(0,0,371,41), "- " + textos.GetTexto(Texto.PROGRAMACAO) + " -", "funcaoCreditos");
					GUI.Label(new Rect(0,40,371,31), "Bruno Lima", "nomeCreditos");
					GUI.EndGroup();
					
					//Rolling Head Versao
					GUI.BeginGroup(new Rect(110,477,804,100));
					GUI.Label(new Rect(0,0,804,30), "Rolling Head v." + versaoDoJogo, "nomeCreditos");
					GUI.Label(new Rect(0,70,804,30), "www.renrania.example", "nomeCreditos");
					GUI.EndGroup();
					
					//Copyrights
					GUI.Label(new Rect(0,512,1024,30), "2013 Renrania interactive ltda. " + textos.GetTexto(Texto.F003) + ".", "nomeCreditos");
				}
				
				//Voltar
				if(GUI.Button(new Rect(880,8,134,102), string.Empty, "btSair"))
				{					
					AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
					Voltar();
				}
			} //	fim listaDeNiveis, options e creditos
		}
		
		else
		{   
			if(!saindo)
			{			
				// This is drawn with GUI.Button only to use the text style. Its click result is
				// ignored.
				GUI.Button(new Rect(226,209,573,40),textos.GetTexto(Texto.F002), "textoSair");
				if(GUI.Button(new Rect(306,261,185,79), textos.GetTexto(Texto.SIM), "botao"))
					StartCoroutine(Sair());
				
				if(GUI.Button(new Rect(534,261,185,79), textos.GetTexto(Texto.NAO), "botao"))
				{
					AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
					sair = false;
				}
			}
			else
			{
				GUI.Button(new Rect(226,209,573,40), textos.GetTexto(Texto.SAINDO), "textoSair");				 
			}			
		}
		
		// The loading overlay is drawn last so it covers everything else.
		if(carregando) GUI.Box(new Rect(-10,-10,1034,610), string.Empty, "loading");	
	}

	/// <summary>
	/// Back always closes the level list. From credits or language it returns to options, and from
	/// options it returns to the main screen.
	/// </summary>
	public void Voltar()
	{
		listaDeNiveis = false;
		podeDeslizar = false;
		options = false;			
		if(creditos)
		{
			creditos = false;
			options = true;
		}						
		if(idioma)
		{								
			idioma = false;
			options = true;
		}
	}
	
	/// <summary>
	/// The short wait lets the "exiting" text draw for at least one frame before the app quits.
	/// </summary>
	public IEnumerator Sair()
	{					
		saindo = true;
		yield return new WaitForSeconds(0.1f);
		Application.Quit();			
	}
	
	public IEnumerator AtivarListaDeNiveis()
	{		
		xGrupoNiveis = 0;
		listaDeNiveis = true;
		yield return new WaitForSeconds(0.15f);
		podeDeslizar = true;
	}
	
	/// <summary>
	/// Both pages sit in one 2048-wide group that is moved by xGrupoNiveis. At 0 the first page
	/// shows and at -1024 the second.
	/// </summary>
	public void ListaDeNiveis()
	{		
		int x = 0;
		int y = 0;
		int btnLargura = 148;
		int btnAltura = 120;
		int larguraBaseTela = 5 * btnLargura;		
		// numNiveis/4 uses integer division, so the rounding has no effect. For example, 42/4
		// gives 10, times 120 is 1200.
		int larguraGrupo = (int)(Mathf.Round((float)(numNiveis/4)) * btnAltura);		
		
		//área que abrange os 2 blocos (Fazenda e Floresta), para criar o efeito de scroll				
		GUI.BeginGroup(new Rect(xGrupoNiveis,0,2048,600));		
		//escreve Fazenda		
		GUI.Label(new Rect(0,10,1024,60), textos.GetTexto(Texto.A_FAZENDA), "titulosMenu");
		
		//Lista de Niveis (Fazenda)
		GUI.BeginGroup(new Rect(164,69,697,462));
		
		int i;
		// The grid has 5 columns. When x would pass 740-148 = 592 it wraps to the next row, so
		// buttons land at x 0, 148, 296, 444, 592.
		for(i = 0; i < numNiveis; i++)
		{
			// Index 0 is never drawn, so the first page starts at level 01.
			if(i != 0)	//nivel 0 é o prefab base, então o i inicia em 1.
			{			
				//se o nivelAlcancado é maior ou igual ao indice do nivel ou desbloquearNiveis é true, então cria um botão do nivel
				if((nivelAlcancado >= i) || desbloquearNiveis)
				{
					// Scene i is loaded directly, so scene indices and level numbers must match.
					if(GUI.Button(new Rect(x,y,105,103), i.ToString("00"), "btLevel"))
					{
						CarregaNivel(i);
					}
				}
				else
				//senão cria o mesmo botao, porem todo escuro, um desenho de cadeado
				{
					GUI.Label(new Rect(x,y,105,103), i.ToString("00"), "btLevelBloqueado");
				}
				x += btnLargura;		//distancia entre os botoes no eixo x
				if((x) > larguraBaseTela - btnLargura)
				{
					//reseta o x
					x = 0;
					//incrementa o y
					y += btnAltura;		//distancia entre os botões no eixo y
				}
			}
		}
		GUI.EndGroup();
		
		//Reseta valores do Bloco de Fazenda
		x = 0;
		y = 0;
		
		//escreve Floresta
		GUI.Label(new Rect(1024,10,1024,60), textos.GetTexto(Texto.A_FLORESTA), "titulosMenu");
		
		//Lista de Niveis (Floresta)
		GUI.BeginGroup(new Rect(1188,69,697,462));		
		
		//ajuste para iniciar o i a partir da fase 21 (floresta)
		for(i = 21; i < numNiveis; i++)
		{
			if(i != 0)
			{			
				//se o nivelAlcancado é maior ou igual ao indice do nivel ou desbloquearNiveis é true, então cria um botão do nivel
				if((nivelAlcancado >= i) || desbloquearNiveis)
				{
					if(GUI.Button(new Rect(x,y,105,103), i.ToString("00"), "btLevelAmarelo"))
					{
						CarregaNivel(i);
					}
				}
				else
				//senão cria o mesmo botao, porem todo escuro, um desenho de cadeado
				{
					GUI.Label(new Rect(x,y,105,103), i.ToString("00"), "btLevelBloqueado");
				}
				x += btnLargura;		//distancia entre os botões no eixo x
				if((x) > larguraBaseTela - btnLargura)
				{
					//reseta o x
					x = 0;
					//incrementa o y
					y += btnAltura;		//distancia entre os botões no eixo y
				}
			}
		}
		GUI.EndGroup();
		GUI.EndGroup();
		
		//Desenha círculos indicando página ativa
		GUI.BeginGroup(new Rect(486,554,52,22));
		// A page dot is lit only when the list sits exactly at a page position. While it is
		// sliding, both dots are unlit.
		if(xGrupoNiveis == 0)
			GUI.Label(new Rect(0,0,22,22), string.Empty, "paginaAtiva");
		else
			GUI.Label(new Rect(0,0,22,22), string.Empty, "paginaInativa");
		
		if(xGrupoNiveis == -1024)
			GUI.Label(new Rect(30,0,22,22), string.Empty, "paginaAtiva");
		else
			GUI.Label(new Rect(30,0,22,22), string.Empty, "paginaInativa");
		GUI.EndGroup();		
	}	
	
	public void CarregaNivel(int n)
	{		
		// The tap length is taken from the press position saved in Update. A button released after
		// a drag of 10 px or more does not load the level.
		int distance = (int)Vector2.Distance(posTouchBegan, (Vector2)Input.mousePosition);		
		
		//se a distancia for menor que 10px, então o usuário apenas tocou na tela, e não fez gesto de swipe
		//esse teste serve para que quando o usuário faça swipe para rolar a lista de levels, ele não inicie a fase automaticamente
		if( distance < 10)
		{
			carregando = true;
			AudioSource.PlayClipAtPoint(somDeClique, Vector3.zero);
			Application.LoadLevel(n);
		}
	}

	/// <summary>
	/// Once the drag is released, this picks the page to snap to and starts the slide.
	/// </summary>
	public void AnimarListaDeNiveis()
	{				
		int totalPaginas = 2;
		int[] paginas = new int[totalPaginas];
		int i = totalPaginas;
		
		// The loop below fills paginas from the last entry back: paginas[1] = -1024 and paginas[0]
		// = 0.
		int posDestino = -totalPaginas * 1024;				
		int distance = (int)Vector2.Distance(posTouchBegan, posTouchEnded);
		Vector2 direcaoArraste = posTouchEnded - posTouchBegan;
		
		int xDestino;
		while(i > 0)
		{
			i--;
			posDestino += 1024; 
			paginas[i] = posDestino;
		} 		
		
		// The start value of 2000 is larger than any gap between pages, so the first page in the
		// swipe direction is always accepted.
		int distMove = 2000; 
		int xDestinoPagina = 0;
		
		// A short drag snaps back to where the drag began.
		if(distance > distanciaMinSwipe)
		{
			while(i < totalPaginas)
			{
				int dif = paginas[i] - xGrupoNiveis;
				if(dif < 0)
					dif *= -1;
				
				if(direcaoArraste.x > 0 && dif < distMove && paginas[i] > xGrupoNiveis)
				{
					distMove = dif;
					xDestinoPagina = paginas[i];
				}
				
				if(direcaoArraste.x < 0 && dif < distMove && paginas[i] < xGrupoNiveis)
				{
					distMove = dif;
					xDestinoPagina = paginas[i];
				}
				i++;
			}			
			
			// Page 0 has x = 0, so 0 here also means no page was found. A right swipe then goes to
			// posIni, and a left swipe goes to the last page.
			if(xDestinoPagina == 0)
				if(direcaoArraste.x > 0)
					xDestinoPagina = posIni;
				else
					xDestinoPagina = paginas[paginas.Length-1];
		}
		else
			xDestinoPagina = posIniciaDeslize;
		
		// An earlier slide still running would push the list toward its own page.
		StopCoroutine("Deslizar");
		StartCoroutine("Deslizar", xDestinoPagina);
	}
		
	public IEnumerator Deslizar(int destino)
	{
		int dif = 0;
		float vel = 1500;
		// The speed is fixed from the frame time when the coroutine starts, not updated each
		// frame. At 60 fps that is about 25 units per step.
		vel *= Time.deltaTime;
				
		if(destino < xGrupoNiveis)
		{
			while(destino < xGrupoNiveis)
			{
				dif = xGrupoNiveis - destino;
				// The last step moves only the remaining distance, so the list stops exactly on
				// destino.
				if(dif > vel)
					xGrupoNiveis = (int)(xGrupoNiveis - vel);
				else
					xGrupoNiveis -= dif;

				yield return null;
			}
		}
		else
		{
			while(destino > xGrupoNiveis)
			{
				dif = destino - xGrupoNiveis;
				if(dif > vel)
					xGrupoNiveis = (int)(xGrupoNiveis + vel);
				else
					xGrupoNiveis += dif;

				yield return null;
			}
		}
	}
	
	public void ToggleAudio()
	{					
		//se o som está habilitado vai desabilitar
		if(AudioListener.volume == 1)
		{
			//salva a conf em cache
			PlayerPrefs.SetInt("audio", 0);		
			
			//desabilita o som		
			AudioListener.volume = 0;
			
			//atualiza o texto do botao
			textoBtAudio = textos.GetTexto(Texto.SOM_DESLIGADO);
		}
		//Aqui o usuario habilitou o som
		else
		{
			//salva a configuracao em cache
			PlayerPrefs.SetInt("audio", 1);
			
			//habilita o som
			AudioListener.volume = 1;
			AudioListener.pause = false;
			
			//atualiza o texto do botao
			textoBtAudio = textos.GetTexto(Texto.SOM_LIGADO);		
		}
	}
	
	public void ToggleTutorial()
	{						
		if(PlayerPrefs.HasKey("mostrarDicas"))
		{
			//verifica se o jogador desativou as dicas
			int dicasOff = PlayerPrefs.GetInt("mostrarDicas");		
			//está desativado, então habilita
			if(dicasOff != 1)
			{
				PlayerPrefs.SetInt("mostrarDicas", 1);
				textoBtDicas = textos.GetTexto(Texto.DICAS_LIGADO);
			}
			else
			//está ativado, então desativa
			{
				PlayerPrefs.SetInt("mostrarDicas", 0);
				textoBtDicas = textos.GetTexto(Texto.DICAS_DESLIGADO);
			}		
		}
		else
		//esse nivel não tinha as preferencias de conf do tutorial, vai desativar e assumir que o usuario nao esta interessado nas dicas
		{
			PlayerPrefs.SetInt("mostrarDicas", 0);
			textoBtDicas = textos.GetTexto(Texto.DICAS_DESLIGADO);
		}			
	}
	
	/// <summary>
	/// After a language change the button labels are loaded again in the new language. A missing
	/// "mostrarDicas" key reads as on, as everywhere else.
	/// </summary>
	public void AtualizaTextos()
	{
		//verifica se o som está ativado
		if(AudioListener.volume == 1)
		//som está ativo
			textoBtAudio = textos.GetTexto(Texto.SOM_LIGADO);
		else
		//som não está ativo
			textoBtAudio = textos.GetTexto(Texto.SOM_DESLIGADO);
			
		//verifica se o jogador desativou as dicas
		int dicasOff = PlayerPrefs.HasKey("mostrarDicas") ? PlayerPrefs.GetInt("mostrarDicas") : 1;
		
		//Se estiver ativado
		if(dicasOff == 1)
			textoBtDicas = textos.GetTexto(Texto.DICAS_LIGADO);
		else
		//Se não estiver ativado
			textoBtDicas = textos.GetTexto(Texto.DICAS_DESLIGADO);
	}
	
	/// <summary>
	/// This saves the y tilt reading and shows the calibrating text for one second.
	/// </summary>
	public IEnumerator Calibrar()
	{
		calibrando = true;
		float inclinacao = Input.acceleration.y;		
		PlayerPrefs.SetFloat("inclinacao", inclinacao);		
		
		yield return new WaitForSeconds(1);
		calibrando = false;
	}
}
