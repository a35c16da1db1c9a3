/*
 * One-shot hint window. When the player enters the trigger, it pauses the game through the
 * player's GameHUD, hides the HUD and removes the ad. OnGUI then draws the title, text, optional
 * picture and a show-hints checkbox on a 1024x600 canvas. Closing reverses these steps, calls the
 * ad back and destroys this object. If hints were switched off, it also destroys every object
 * tagged Dicas.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour {
	Textos textos;
	public CodDicas codigo;
	string titulo;
	string texto;
	public GUISkin guiSkin;
	public string figuraEstilo;
	public int xFigura;
	public int yFigura;
	public int wFigura;
	public int hFigura;
	bool mostrarTutorial;
	GameObject jogador;
	GameHUD hud;
	bool mostrarDicas = true;
	public AudioClip somDeClique;
	Ad anuncios;
	bool foiDesligado;
	TextosDicas textoDicas;
	
	public void Awake () {
		// A missing key counts as on, and any stored value other than 1 removes this hint as soon
		// as the scene loads.
		if(PlayerPrefs.HasKey("mostrarDicas")){
			int v = PlayerPrefs.GetInt("mostrarDicas");
			if(v != 1)
				Destroy( gameObject );
		}
		
		textos = (Textos)GetComponent(typeof(Textos));
		if(!textos) textos = ( Textos )gameObject.AddComponent( typeof( Textos ) );
		
		textoDicas = (TextosDicas)GetComponent(typeof(TextosDicas));
		if(!textoDicas) textoDicas = ( TextosDicas )gameObject.AddComponent( typeof( TextosDicas ) );
		anuncios = (Ad)gameObject.AddComponent(typeof(Ad));
	}
	
	public void Start () {
		titulo = textoDicas.GetTitulo(codigo);
		texto = textoDicas.GetTexto(codigo);
	}
	
	public void OnTriggerEnter ( Collider c  ){
		// The mostrarTutorial check keeps a second entry from pausing the HUD again while the
		// window is open.
		if( c.CompareTag("Player") && !mostrarTutorial) //só mostra se não estiver mostrando
		{
			jogador = c.gameObject;
			DesativarHUD();
			mostrarTutorial = true;
			anuncios.RemoveAnuncio();
		}
	}
	
	public void OnGUI (){
		if(mostrarTutorial){
			if(guiSkin) GUI.skin = guiSkin;
			// Scales the 1024x600 layout to the screen; for example, on a 2048x1200 screen every
			// rect below doubles.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, 
			                            new Vector3 (Screen.width / 1024.0f, 
			             				 			 Screen.height / 600.0f, 1));
			// An empty box reaching 10 units past each canvas edge fills the border around the
			// window.
			GUI.Box(new Rect(-10,-10,1044,620),string.Empty);
			GUI.Box(new Rect(  0,  0,1024,600), titulo ,"janela");
			if (GUI.Button(new Rect(815,28,134,102), string.Empty,"btFechar")){
				AudioSource.PlayClipAtPoint( somDeClique, Vector3.zero );
				Fechar();
			}
			GUI.Label(new Rect(192,166,640,100), texto, "texto");
			if(!string.IsNullOrEmpty( figuraEstilo ))
				GUI.Label(new Rect( xFigura, yFigura, wFigura, hFigura ), string.Empty, figuraEstilo);
			
			GUI.Label(new Rect(225,485,300,30), textos.GetTexto( Texto.F005 ), "textoTips" );
			// The checked state draws the box as a plain label plus a slightly offset tick button,
			// while the unchecked state is a single clickable box.
			if(mostrarDicas){
				GUI.Label(new Rect(150,470,65,65), string.Empty, "checkbox");
				if (GUI.Button(new Rect(158,460,65,65), string.Empty,"checked"))
					ToggleDicas();
			}
			else {
				if (GUI.Button(new Rect(150,470,65,65), string.Empty,"checkbox"))
					ToggleDicas();
			}
		}
	}
	
	public void DesativarHUD (){
		hud = (GameHUD)jogador.GetComponent(typeof(GameHUD));
		// PauseToggle flips the pause state, so it must stay paired with the matching call in
		// Fechar.
		hud.PauseToggle();
		hud.mostrarHUD = false;
	}
	
	public void Fechar (){
		mostrarTutorial = false;
		hud.mostrarHUD = true;
		hud.PauseToggle();
		anuncios.ChamaAnuncio();
		// Every other hint object in the scene is removed only when the player left hints off,
		// matching the preference already saved.
		if(foiDesligado){
			GameObject[] t = GameObject.FindGameObjectsWithTag("Dicas");
			for(int i=0; i< t.Length; i++){
				Destroy(t[i]);
			}
		}
		
		Destroy(gameObject);
	}
	
	/// <summary>
	/// foiDesligado follows the last choice, so hints turned off and on again in one window keep
	/// the other hints.
	/// </summary>
	public void ToggleDicas (){
		// The click sound plays here as well, so a toggle clicked inside OnGUI sounds once per
		// click.
		AudioSource.PlayClipAtPoint( somDeClique, Vector3.zero );
		mostrarDicas = !mostrarDicas;
		if(mostrarDicas)
			PlayerPrefs.SetInt("mostrarDicas", 1);
		else {
			PlayerPrefs.SetInt("mostrarDicas", 0);
		}
		foiDesligado = !mostrarDicas;
	}
}
