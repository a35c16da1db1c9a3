/*
 * Shows an end-of-stage screen with a congratulations label and up to three optional messages,
 * then loads the configured scene on the first touch. Touches are ignored until Start has waited
 * three seconds after requesting the ad.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]	
public class FimDeMundo : MonoBehaviour {
	
	private Textos textos;
	
	public GUISkin guiSkin;

	private Ad anuncios;

	public string cenaACarregar;

	public Texto msg;

	public Texto msgUnlock;
	
	private bool podeTocar;
	
	private bool carregando;

	public bool msgSurvival;

	public bool msgNewWorld;
		
	public void Awake () {
		textos = (Textos) GetComponent(typeof(Textos));
		if (!textos) textos = (Textos) gameObject.AddComponent(typeof(Textos));
		anuncios = (Ad) gameObject.AddComponent(typeof(Ad));
	}

	public IEnumerator Start () {
		// A stored "sobrevivencia" value of 1 hides the survival unlock message, overriding the
		// inspector setting.
		if (PlayerPrefs.HasKey("sobrevivencia") && PlayerPrefs.GetInt("sobrevivencia") == 1) msgSurvival = false;
		anuncios.ChamaAnuncio();
		yield return new WaitForSeconds(3f);
		podeTocar = true;
	}
	

	public void OnGUI () {
		if (guiSkin) GUI.skin = guiSkin;
		// Layout uses a 1024×600 virtual space scaled to the screen; on 2048×1200 every rectangle
		// doubles in size.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024.0f, (float)Screen.height / 600.0f, 1));
		if (!carregando) {
			GUI.Label ( new Rect( 250, 128, 524, 60 ), textos.GetTexto(Texto.PARABENS) , "GameOver");

			GUI.Label ( new Rect( 253, 196, 518, 32 ), textos.GetTexto(msg) , "pergunta");

			if(msgSurvival) {
				GUI.Label ( new Rect( 270, 295, 490, 32 ), textos.GetTexto(msgUnlock) , "pergunta");
			}

			if(msgNewWorld) {
				GUI.Label ( new Rect( 252, 410, 522, 32 ), textos.GetTexto(Texto.F010) , "pergunta");
			}
		} else {
			GUI.Box(new Rect(-10, -10, 1034, 610), string.Empty, "loading");
		}
	} 
		
	public void Update () {
		if (Input.touchCount > 0 && podeTocar) Sair ();
	}

	public void Sair () {
		podeTocar = false;
		// From now on OnGUI draws only the full-screen loading box, and clearing podeTocar stops
		// Update calling this again.
		carregando = true;
		Application.LoadLevel(cenaACarregar);
	}
}
