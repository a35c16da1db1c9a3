using UnityEngine;
using System.Collections;

/// <summary>
/// The anuncios scene's loader: asks for an interstitial ad (there is no ad network, so the
/// request ends a frame later), then loads the scene stored in nivelACarregar. "#N" is the scene
/// index N, anything else a scene's name.
/// </summary>
[System.Serializable]
public class Interstitial : MonoBehaviour {

	public bool carregandoAnuncio;

	public IEnumerator Start () {
		carregandoAnuncio = true;
		yield return null;
		carregandoAnuncio = false;
		
		string nivel = PlayerPrefs.GetString("nivelACarregar");
		if (nivel.StartsWith("#")) Application.LoadLevel(int.Parse(nivel.Substring(1)));
		else Application.LoadLevel(nivel);
	}
}
