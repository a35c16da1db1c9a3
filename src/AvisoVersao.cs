using UnityEngine;

public class AvisoVersao : MonoBehaviour {

	public GUIStyle estilo;
	// Use this for initialization
	void Start () {
		// Kept across scene loads so the notice shows in every scene.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnGUI (){
		GUI.Label(new Rect(Screen.width-480,Screen.height-20,480,20), "Exclusive version to BGS game contest.", estilo);
	}
}
