using UnityEngine;
using System.Collections;
using System.Xml;

[System.Serializable]
public class Loja : MonoBehaviour{

	private Textos textos;

	//####### ESTILOS (SKINS)
	public GUISkin customGUI;				//skin de estilos visuais para a Loja
	
	//######### VARIAVEIS #########	
	//variaveis gerais	
	private bool aberta = false;			//responsavel por armazenar se a Loja esta aberta ou não
	private int dinheiro = 0;				//armazena o dinheiro que o usuario possui	
	private string itens;					//string de controle de itens que o usuario possui
	
	//############ CARREGA XML DA LOJA #############
	public TextAsset xmlAcessorios;			//arquivo com o XML que detalha os Artefatos da Loja
	private UnityScript.Lang.Array acessoriosArray;		//array de acessorios
	private Acessorio[] acessorios;			//array estático de acessorios
		
	
	//OPCOES DE DESLIZE
	private int posIni; 				//posição inicial da lista de itens (INICIALMENTE NÃO TEM O PRIMEIRO ITEM)
	private int posGrupo; 				//dara grupo dos itens
	private int difPosX;				//diferença entre a posição inicial de deslize e a posição em X do group de botoes
	private int posIniciaDeslize;		//posição em X inicial da primeira posição do deslize
	private int qtdItens;
	private bool podeDeslizar = false;	//responsavel por indicar se pode deslizar os itens
	
	private int distanciaMinSwipe;	//distancia responsavel por indicar se o swipe foi efetuado ou o item foi apenas arrastado. DEVE PASSAR DO VALOR PARA CONSIDERAR SWIPE. SENÃO SERÁ CONSIDERADO ARRASTADO	
	private Vector2 posTouchBegan;	//responsavel por capturar a posição em que o toque foi iniciado
	private Vector2 posTouchEnded;	//responsavel por captura a posição em que o toque terminou
	private bool toqueNaFaixa = false;	//responsavel por indicar se o toque começou na faixa de itens
	
	
	//sons
	public AudioClip somComprar;
	public AudioClip somEquipar;
	public AudioClip somDesequipar;
	
	//valida se os preços confere com os itens
	private bool precosOk = true;
	private int precosTotal = 51200;
	
	
	public IEnumerator AbrirLoja () {
		aberta = true;
		// Each opening resets the strip to its first position.
		posGrupo = posIni;
		yield return new WaitForSeconds(0.15f);
		// Delay before enabling swipes, so the touch that opened the shop is not taken as a drag.
		podeDeslizar = true;
	}

	public void FecharLoja () {
		aberta=false;
		podeDeslizar = false;
	}
	
	public bool EstaAberta () {
		return aberta;
	}
	
	void Awake() {
		textos = (Textos) GetComponent(typeof(Textos));
		if(!textos) textos = (Textos) gameObject.AddComponent(typeof(Textos));
		distanciaMinSwipe = Screen.width/6;
		
	}
	
	public void Start () {
		if(PlayerPrefs.HasKey("dinheiro")) 		dinheiro = PlayerPrefs.GetInt("dinheiro");
		
		if(PlayerPrefs.HasKey("itens")) 		itens = PlayerPrefs.GetString("itens");
		else									itens = string.Empty;
		
		int i=0;
		int precosSoma = 0;
		if(xmlAcessorios !=null) {
				XmlTextReader xmlReader = new XmlTextReader(new System.IO.StringReader(xmlAcessorios.text));
				acessoriosArray = new UnityScript.Lang.Array();
				while(xmlReader.Read ()) {
					// Name also matches end tags; an Acessorio written with a separate closing tag
					// would be read twice and its price counted twice.
					if(xmlReader.Name=="Acessorio") {
						
						Acessorio acc = new Acessorio();
					
						acc.codigo 		= xmlReader.GetAttribute("codigo");
						// int.Parse and bool.Parse throw if an Acessorio element lacks preco,
						// premium or novo. That stops Start before qtdItens and posIni are set.
						acc.preco 		= int.Parse(xmlReader.GetAttribute("preco"));
						acc.letra 		= xmlReader.GetAttribute("letra");
						acc.nome 		= xmlReader.GetAttribute("nome");
						acc.prefab 		= xmlReader.GetAttribute("prefab");
						acc.img 		= (Texture2D)Resources.Load("Loja/"+xmlReader.GetAttribute("img"),typeof(Texture2D));
						acc.premium		= bool.Parse(xmlReader.GetAttribute("premium"));
						acc.novo		= bool.Parse(xmlReader.GetAttribute("novo"));
					
						acessoriosArray.Push(acc);
						
						//soma dos precos para saber se o total confere conforme esperado a soma do array e o campo precosTotal
						precosSoma+=acc.preco;
					
						i++;
					}
				}
				acessorios = (Acessorio[]) acessoriosArray.ToBuiltin(typeof(Acessorio));
				qtdItens = acessorios.Length;
			}
		// 82 is the strip's resting X in the 1024x600 virtual layout. ProcessaDeslize builds its
		// snap points from this same constant.
		posIni = 82;
		posGrupo = posIni;				
		
		//valida se o precoTotal confere conforme esperado a soma do array e o campo precosTotal
		if(precosSoma!=precosTotal) precosOk = false;
	}

	
	public void OnGUI () {
		bool isPremium = true;
		if(aberta) {
			if(customGUI) GUI.skin = customGUI;
			// All GUI coordinates use a 1024x600 layout, scaled to the real screen.
			GUI.matrix = 	Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 ((float)Screen.width/1024,(float)Screen.height/600, 1));
			
			//O PROPRIO MENU CRIA UM BACKGROUDN
			GUI.Box(new Rect(-10,-10,1044,620),string.Empty);
			GUI.Box(new Rect(-10,-10,1044,620),string.Empty);
			
			//exibe quando o cara tenta usar um item premium
			if(mostrarAvisoPremium) GUI.Label(new Rect(0,280,1024,40),textos.GetTexto(Texto.F007),"textoAviso");
			else{
				//BOTAO DE FECHAR
				if(GUI.Button(new Rect(880,8,134,102),string.Empty, "fechar")) FecharLoja();
					
				//TEXTO PRINCIPAL
				GUI.Label(new Rect(278,36,460,60),textos.GetTexto(Texto.LOJA),"textoGrande");
					
				//o acoplado do xml não bate com o campo precosTotal. motivo de ter recalculado
				if(!precosOk) GUI.Label(new Rect(0,270,1024,60),textos.GetTexto(Texto.F006),"textoAviso");
				else{
					//DEFINE TOTAL DE DINHEIRO
					GUI.Label(new Rect(90,535,460,60),dinheiro.ToString(),"texto");
					GUI.Label(new Rect(20,520,56,67),string.Empty,"sacoDeDinheiro");
										
					//OPCOES DE ITENS
					int i=0;
					int posXIni						= 0;
					// Ownership is read from PlayerPrefs each frame. An item counts as owned when
					// its letra appears anywhere in the "itens" string, so letters must not be
					// substrings of one another.
					string itensLidos   			= PlayerPrefs.GetString("itens"); //acessorios comprados				
					string itenEquipado 			= PlayerPrefs.GetString("itemEquipado"); //qual acessório está equipado
					
					GUI.BeginGroup(new Rect(posGrupo,152,227*qtdItens,254));
					for(i=0; i<qtdItens; i++) {
						GUI.BeginGroup(new Rect(posXIni,0,180,254));
						int posItensLidos = 0; //posição do item dentro da string itensLidos	

						//verifica se encontra letra do item dentro da string
						posItensLidos = itensLidos.IndexOf(acessorios[i].letra);
						// Items the player can afford, or already owns, get the active background.
						// The others are drawn as unavailable.
						if(dinheiro>=acessorios[i].preco || posItensLidos>=0) { //se possui dinheiro OU o item está dentro de itensLidos (ou seja, comprado)
							GUI.Box(new Rect(0,0,180,240),string.Empty,"bgProduto");
							if(posItensLidos<0){ //se nao ta dentro de itensLidos

								// isPremium is always true, so this branch is taken for premium
								// items. Non-premium players get the Premium button, which shows
								// the warning for 3 seconds.
								if(acessorios[i].premium==isPremium){
									
									if(MenuPrincipal.Premium())		BotaoComprar(acessorios[i].preco,acessorios[i].letra);
									else if(GUI.Button(new Rect(15, 209, 152, 45),"Premium","premium")) StartCoroutine(AvisoPremium());

								}else BotaoComprar(acessorios[i].preco,acessorios[i].letra);





								
								//SE ESTA DENTRO DE ITENS LIDOS, ENTÃO EXIBA O BOTAO DE EQUIPAR
							} else {//se ta dentro de itensLidos
								if(acessorios[i].letra!=itenEquipado) {
									if(GUI.Button(new Rect(15, 209, 152, 45),textos.GetTexto(Texto.EQUIPAR),"equipar")) Equipar(acessorios[i].letra,acessorios[i].prefab);	
								}
								else {
									GUI.Label(new Rect(15, 209, 152, 45),textos.GetTexto(Texto.EQUIPADO),"equipado");
								}						
							}
							
						}	else 		{ ///se não possui dinheiro e nem o item está dentro de itensLidos (ou seja, não comprado)
							GUI.Box(new Rect(0,0,180,240),string.Empty,"bgProdutoIndisponivel");
							if(acessorios[i].premium==isPremium && !MenuPrincipal.Premium()) if(GUI.Button(new Rect(15, 209, 152, 45),"Premium","premium")) StartCoroutine(AvisoPremium());
						}
												
						GUI.Label(new Rect(14,8,160,140),acessorios[i].img); //exibe imagem
						if(acessorios[i].novo)		GUI.Label(new Rect(5,110,85,56),textos.GetTexto(Texto.NOVO),"itemNovo");//exibe a imagem dizendo que é NOVO
						// The price label shows "Comprado" for owned items, "Grátis" for price 0,
						// and "$" plus the price otherwise.
						if(posItensLidos<0) if(acessorios[i].preco>0)		GUI.Label(new Rect(10,156,160,40),"$"+acessorios[i].preco,"valor"); else GUI.Label(new Rect(10,156,160,40),textos.GetTexto(Texto.GRATIS),"valor");  else GUI.Label(new Rect(10,156,160,40),textos.GetTexto(Texto.COMPRADO),"valor");
						GUI.EndGroup();

						posXIni+=227;		
					}
					GUI.EndGroup();
					
					// The unequip button appears only while some item is equipped. Desequipar
					// clears both keys to empty.
					if(itenEquipado!=string.Empty) {
						//BOTAO DESEQUIPAR
						if(GUI.Button(new Rect(790,480,185,79),textos.GetTexto(Texto.DESEQUIPAR),"desequipar")) Desequipar();
					}
				}
			}
		}
	}	
	
	
	
	public void BotaoComprar(int preco, string letra) {
		string txtBtn = textos.GetTexto(Texto.COMPRAR);
		if (preco==0) txtBtn = textos.GetTexto(Texto.PEGAR);
		if(GUI.Button(new Rect(15, 209, 152, 45),txtBtn,"botao")) Comprar(preco,letra);
	}
		
	
	
	public void Comprar(int valor, string letra) {	
		// The balance is checked again here, so a click is ignored when coins are short. The
		// purchase sound still plays either way.
		if(valor <= dinheiro){
			dinheiro -= valor;
			PlayerPrefs.SetInt("dinheiro",dinheiro);
											
			// Ownership is recorded by appending the item's letter, and the result is saved right
			// away with the new balance.
			itens+=letra;
			PlayerPrefs.SetString("itens", itens);
			
		}
		AudioSource.PlayClipAtPoint(somComprar, Vector3.zero);
	}
	
	public void Equipar(string letra,string ic) {
		PlayerPrefs.SetString("itemEquipado",letra);
		// itemCod stores the prefab name next to the letter, so the equipped item can be loaded
		// outside the shop.
		PlayerPrefs.SetString("itemCod",ic);
		
		AudioSource.PlayClipAtPoint(somEquipar, Vector3.zero);
	}
	public void Desequipar() {
		PlayerPrefs.SetString("itemEquipado",string.Empty);
		PlayerPrefs.SetString("itemCod",string.Empty);
		
		AudioSource.PlayClipAtPoint(somDesequipar, Vector3.zero);
	}	
	
	public void Update() {
		if(podeDeslizar) {
			// Dragging is only picked up in the middle third of the screen height, where the item
			// strip is drawn.
			if(Input.mousePosition.y < ((Screen.height / 3) * 2) && Input.mousePosition.y > (Screen.height/3) ) {
				if(Input.GetMouseButtonDown(0) ) {
					toqueNaFaixa = true;
					posIniciaDeslize = posGrupo;
					// The offset between the strip and the pointer is kept so the strip follows
					// the finger without jumping to the touch point.
					difPosX = (int) ( posGrupo - Input.mousePosition.x );
					posTouchBegan = Input.mousePosition;
				}
				
				if(Input.GetMouseButton(0)) {			
					posGrupo = (int) ( Input.mousePosition.x + difPosX);		
					posTouchEnded = Input.mousePosition;
				}
			}
			
			// Release is handled outside the band check, so a drag that leaves the band still
			// snaps; a press that began outside the band leaves the strip alone.
			if(Input.GetMouseButtonUp(0) && toqueNaFaixa) {
				toqueNaFaixa = false;
				ProcessaDeslize();
			}
		}
		if(aberta)
			if (Input.GetKeyDown(KeyCode.Escape)) FecharLoja();
	}
	
	/*
	 * Processa para onde deve ser efetuado o deslize após ser identificado um SWIPE no produto
	 * */
	public void ProcessaDeslize() {
		
		//FORMA DE CALCULO PARA DESLIZE
		int i				= qtdItens/4; //divide a quantidade de itens por 4 
		int[] itmPosicao 	= new int[i];  //cria um array com o tamanho da divisão 
		int j 				= i; //numero de itens
		
		
		int posAux = 0;
		
		posAux+=82-qtdItens*227; //calcula a posição inicial, que fica para trás para ir SWIPENDO
		
		for(;j>0;) { 
			j--;
			posAux+=908;
			itmPosicao[j]=posAux;
		}
		//FORMA DE CALCULO PARA DESLIZE FIM
				
		//DETECÇÃO DOS TIPOS DE SWIPE
		int distanciaInicioPosFim = (int) Vector2.Distance(posTouchBegan, posTouchEnded); //verifica a distancia entre o ponto inicial e o final e compara com distanciaMinSwipe
		
		Vector2 direcaoSwipe = posTouchEnded - posTouchBegan; //descobre a direção do swipe
		
		//fim detecção de SWIPE
		
		//verifica o resultado mais proximo baseado no deslize
		int finalSwipe = 0;
		
		int difa;
		int menorDiferenca=2000;
		// Only a touch that travelled more than distanciaMinSwipe (a sixth of the screen width)
		// snaps to another page. Shorter drags return the strip to where the drag started.
		if(distanciaInicioPosFim>distanciaMinSwipe){
		//VERIFICA O LUGAR CORRETO PARA SE POSICIONAR
		j=0;
		for(;j<i;j++) {
			// Snap points come from ProcessaDeslize: with 8 items, i=2 and posAux starts at
			// 82-1816=-1734, so itmPosicao = {82, -826}, each page 908 apart (four slots of 227).
			// With fewer than 4 items the array is empty and the fallback below keeps posIni.
			difa =  itmPosicao[j]-posGrupo;
			if(difa<0) difa*=-1;
			
			if(direcaoSwipe.x>0) {
				if(difa<menorDiferenca && itmPosicao[j]>posGrupo)	{
					menorDiferenca = difa;
					finalSwipe = itmPosicao[j];			
				}
			}
			if(direcaoSwipe.x<0) {
				if(difa<menorDiferenca && itmPosicao[j]<posGrupo)	{
					menorDiferenca = difa;
					finalSwipe = itmPosicao[j];			
				}
			}

		}
			//não identificou o valor correto para deslocar 
		if(finalSwipe==0)
		{
			//SWIPE PARA ESQUERDA
			if(direcaoSwipe.x>0) {
				finalSwipe = posIni;
			}
			//SWIPE PARA DIREITA
			else finalSwipe = itmPosicao.Length>0 ? itmPosicao[itmPosicao.Length-1] : posIni;
			
		}
		
		} else finalSwipe=posIniciaDeslize;
		//verifica o resultado mais proximo baseado no deslize FIM
		
		
		StopCoroutine ("Deslizar"); //para um deslize anterior que ainda empurra para outra pagina
		StartCoroutine ("Deslizar", finalSwipe);		
	}
	
	
	public IEnumerator Deslizar (int destino) {
		int dif = 0;
		float vel = 1500; //velocidade fixa de deslize
		
		vel = vel * Time.deltaTime;
		
		if(destino<posGrupo) {
			while(destino<posGrupo) {
				dif=posGrupo-destino;
				if(dif>vel) posGrupo = (int) (posGrupo - vel); else posGrupo-=dif;			
				yield return null;
			}
		} else {
			while(destino>posGrupo) {
				dif=destino-posGrupo;
				if(dif>vel) posGrupo = (int) ( posGrupo + vel); else posGrupo+=dif;
				yield return null;
			}
		}
	}
	
	bool mostrarAvisoPremium;
	public IEnumerator AvisoPremium () {
		mostrarAvisoPremium = true;
		// While this flag is set, OnGUI draws only the premium warning, which hides the close
		// button and the items.
		yield return new WaitForSeconds(3);
		mostrarAvisoPremium = false;
	}
}
