/*
 * On Awake, collects every MeshRenderer in the scene and, for each one on a static object, sets
 * its lightmap index to 255 and clears the static flag.
 */
using UnityEngine;

[System.Serializable]
public class DesativaLightmaps : MonoBehaviour {
	
	private MeshRenderer[] objetos;
	
	public virtual void Awake () {		
		objetos = ( MeshRenderer[] ) FindObjectsOfType(typeof(MeshRenderer));
		Desativar();		
	}

	public virtual void Desativar () {
		
		for(int i=0; i<objetos.Length; i++)
			if( objetos[i].gameObject.isStatic ){
				objetos[i].lightmapIndex = 255;
				objetos[i].gameObject.isStatic = false;		
			}
	}
	
	public virtual void Main(){}
	
}
