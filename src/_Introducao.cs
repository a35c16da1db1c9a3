/*
 * Plays a sequence of splash screens for four seconds each, then loads a menu scene chosen by
 * progress. On runs after the first, a touch skips straight to the menu.
 */
using System.Collections;

[System.Serializable]
public class _Introducao : UnityEngine.MonoBehaviour
{
    private int firstPlay = 1;
    private bool carregando;
    
    public UnityEngine.GameObject[] telas;
    private Ad anuncios;
    
    public UnityEngine.GUISkin guiSkin;

	public virtual void  Awake (){

		for(int i = 0; i < telas.Length; i++){
			// Only the first screen starts visible; the later ones are switched on one by one.
			if(i != 0) telas[i].SetActive(false);
		}	
	}

	public virtual IEnumerator  Start (){

		// Any saved firstPlay key unlocks touch skipping in Update.
		if(UnityEngine.PlayerPrefs.HasKey("firstPlay")) firstPlay = 0;

		yield return new UnityEngine.WaitForSeconds(.5f);

		StartCoroutine(EsconderTelas());
		
	}
	
	
	public virtual void  Update (){
	

		if (UnityEngine.Input.touchCount > 0 && firstPlay != 1)
		
			IrParaOMenu();
		
	
	}

	public virtual void  OnGUI (){
	
		if(carregando){
		if(guiSkin) UnityEngine.GUI.skin = guiSkin;
			UnityEngine.GUI.Box(new UnityEngine.Rect(- 10,UnityEngine.Screen.height - 40, UnityEngine.Screen.width + 20, 40), string.Empty);
			UnityEngine.GUI.Label(new UnityEngine.Rect(- 10,UnityEngine.Screen.height - 30, UnityEngine.Screen.width + 20, 20), "...", "pergunta");
		}
	}

	public virtual IEnumerator  EsconderTelas (){

		for(int i=0; i < telas.Length; i++){
		
			yield return new UnityEngine.WaitForSeconds(4);
		
			// After the last screen's wait nothing is swapped, so the loop ends and the menu
			// loads.
			if(i != telas.Length -1){
				telas[i + 1].SetActive(true);
				UnityEngine.Object.Destroy(telas[i]);
			}
		}
		
		IrParaOMenu();
	}

	public virtual void  IrParaOMenu (){
	
	
		carregando = true;

		int fasesConcluidas = UnityEngine.PlayerPrefs.GetInt("nivelAlcancado");

		// More than 20 levels reached sends the player to MenuFloresta; 20 or fewer, or no saved
		// value, sends them to MenuPrincipal.
		if(fasesConcluidas > 20)
			UnityEngine.Application.LoadLevel("MenuFloresta");
		else
			UnityEngine.Application.LoadLevel("MenuPrincipal");
	}
}
