// Stand-in for the ad service's banner component (no ad network on these machines): it is built
// with the game's scripts, as an ad plug-in's script would be. No banner is shown; each request
// and removal is only logged, so the host can print it.
using UnityEngine;

public class Ad : MonoBehaviour {

	/// <summary>Asks for a banner ad.</summary>
	public void ChamaAnuncio () {
		Debug.Log("Ad: banner pedido");
	}

	/// <summary>Takes the banner away.</summary>
	public void RemoveAnuncio () {
		Debug.Log("Ad: banner removido");
	}
}
