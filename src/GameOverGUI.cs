/*
 * Shows the game-over screen asking whether to retry. SIM reloads the level stored under
 * nivelJogado (1 if the key is missing), and NAO returns to a menu. Both store a destination under
 * nivelACarregar and load the scene named anuncios.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOverGUI : MonoBehaviour {

	private Textos textos;
	
	public GUISkin guiSkin;
	
	private int nivelJogado;
	
	private bool carregando=false;
	
	public void  Awake (){
		
		textos = GetComponent(typeof(Textos)) as Textos;
		if (!textos) textos = gameObject.AddComponent(typeof(Textos)) as Textos;
		
		if (PlayerPrefs.HasKey("nivelJogado")) nivelJogado = PlayerPrefs.GetInt("nivelJogado");
	
		else nivelJogado = 1;
		
	}
	
	public void OnGUI (){

		if (guiSkin) GUI.skin = guiSkin;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024f, Screen.height / 600f, 1));
		
		// Once a choice is made only the loading label is drawn, so the buttons are gone.
		if (carregando) GUI.Label (new Rect(0,0,1024,600), string.Empty, "loading");
		
		else {
			
			GUI.Label ( new Rect(0,175,1024,60), textos.GetTexto(Texto.GAME_OVER), "GameOver");
			GUI.Label ( new Rect(0,245,1024,60), textos.GetTexto(Texto.F011), "Pergunta");
			
			if (GUI.Button ( new Rect(260,326,185,79), textos.GetTexto(Texto.NAO), "Botao")) {carregando = true; StartCoroutine(CarregaMenu());}
			if (GUI.Button ( new Rect(578,326,185,79), textos.GetTexto(Texto.SIM), "Botao")) {carregando = true; StartCoroutine(CarregaNivelJogado());}
			
		}
		
	}
	
	public IEnumerator CarregaNivelJogado(){
	
	// The destination is "#" plus the level number, e.g. "#7".
	PlayerPrefs.SetString("nivelACarregar", "#"+nivelJogado);
	yield return null;
	Application.LoadLevel("anuncios");
	
	}

	public IEnumerator CarregaMenu(){
		
		int nivelAlcancado = PlayerPrefs.GetInt("nivelAlcancado");
		
		// This uses the same rule as the other screens: nivelAlcancado above 20 picks
		// MenuFloresta.
		if (nivelAlcancado > 20) PlayerPrefs.SetString("nivelACarregar", "MenuFloresta");
		else PlayerPrefs.SetString("nivelACarregar", "MenuPrincipal");
		yield return null;
		Application.LoadLevel("anuncios");
	}
		
}
