/// <summary>
/// Acessorio is a serializable record of one accessory's shop data. Acessorios, on Start, reads the
/// equipped-item flag and code from PlayerPrefs, loads the matching prefab from Resources under
/// Acessorios/, and attaches a copy to this object at its local origin and rotation.
/// </summary>
[System.Serializable]
public class Acessorio
{
	
	public string codigo;
	public int preco;
	public UnityEngine.Texture2D img;
	public string letra;
	public string nome;
	public string prefab;
	public bool premium;
	public bool novo;
}

[System.Serializable]
public class Acessorios : UnityEngine.MonoBehaviour
{

//MÉTODOS NATIVOS
	public virtual void  Start (){
		
		string temAcessorio =  UnityEngine.PlayerPrefs.GetString("itemEquipado");
		
		if(temAcessorio != string.Empty){
			
			string codigo = UnityEngine.PlayerPrefs.GetString("itemCod");
			UnityEngine.GameObject itemEquipado = (UnityEngine.GameObject) UnityEngine.Resources.Load("Acessorios/"+ codigo, typeof(UnityEngine.GameObject));
			
			// A prefab that fails to load gives null, and nothing is attached.
			if(itemEquipado){
				UnityEngine.GameObject item = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(itemEquipado, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
				item.transform.parent = gameObject.transform;
				item.transform.localPosition = UnityEngine.Vector3.zero;
				item.transform.localRotation = UnityEngine.Quaternion.identity;
			}
		}
		// Removes only this component, whether or not an item was attached, so the attach step
		// runs once per object.
		UnityEngine.Object.Destroy(this);
	}

	

}
