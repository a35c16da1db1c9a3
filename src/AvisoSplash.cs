/*
 * Shows a notice label for tempoDeEspera seconds, then enables the Splash component and the
 * background object and destroys this component so the notice stops drawing.
 */
using UnityEngine;
using System.Collections;

public class AvisoSplash : MonoBehaviour {

	public GameObject background;
	public Splash splashScript;
	public GUIStyle estilo;
	public float tempoDeEspera = 6f;

	public IEnumerator Start (){

		yield return new WaitForSeconds(tempoDeEspera);
		
		splashScript.enabled = true;
		background.SetActive (true);
		Destroy(this);
	}

	public void OnGUI (){
		// Scales a 480x320 layout to the screen, so on 960x640 the label rect (90,125,300,60)
		// becomes (180,250,600,120).
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1));
		GUI.Label (new Rect(90,125,300,60), "This is a preview version of a game still in development distributed exclusively to BGS's game contest. This game cannot be sold or distributed without the developer’s authorization.", estilo);
	}
}
