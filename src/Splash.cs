/*
 * Shows the splash screen and then loads the introducao level. Start applies frame-rate, sleep and
 * saved audio settings, shows the logo after 0.3 seconds and starts FadeOut. FadeOut lowers alfa
 * to zero, waits tempoDeEspera and chains into FadeIn, which raises alfa back to 1 before loading.
 * OnGUI uses alfa as the opacity of a full-screen box drawn with the telaPreta style.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Splash : MonoBehaviour {
	
	public float tempoDeEspera = 2.0f;
	public GameObject logo;
	
	public GUISkin guiSkin;
	
	public float tempoFade = 1.0f;
	private float alfa;
	
	private bool carregando;
	
	public virtual void Awake () {
	    alfa = 1.0f;
		carregando = false;
	}
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		Application.targetFrameRate = 60;	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;		
		// With no saved audio key the volume is left unchanged; a saved value above 0 turns audio
		// on.
		if(PlayerPrefs.HasKey("audio"))
			if(PlayerPrefs.GetInt("audio") > 0)
				AudioListener.volume = 1;
			else
				AudioListener.volume = 0;

	    yield return new WaitForSeconds(0.3f);
		logo.SetActive(true);
		StartCoroutine( FadeOut() );	    			
	}
	
	public virtual IEnumerator FadeOut(){
		
	   while( alfa > 0){
		  alfa -= tempoFade * Time.deltaTime;
		  yield return null;
	   }
	   yield return new WaitForSeconds(tempoDeEspera);
	   StartCoroutine( FadeIn() );
	}
	
	public virtual IEnumerator FadeIn(){
	   while( alfa < 1){
		  alfa += tempoFade * Time.deltaTime;
		  yield return null;		  
	   }	   
	   yield return new WaitForSeconds(0.2f);
	   carregando = true;		
	   Application.LoadLevel("introducao");
	}
	
	public virtual void OnGUI(){
	  if(guiSkin)
		GUI.skin = guiSkin;
		
	  GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alfa);
      GUI.Box(new Rect(-10,-10,Screen.width+20,Screen.height+20),"","telaPreta");
		
	  if(carregando)
		GUI.Label(new Rect(-10,Screen.height-30,Screen.width+20,20), "...","pergunta");
	}
	
	public virtual void Main(){}
	
}
