/*
 * On Awake, puts texturaDaSombra into the _ShadowTex slot of this object's Projector material.
 */
using UnityEngine;

[System.Serializable]
public class ProjecaoDeSombra : MonoBehaviour {
	
	public Texture2D texturaDaSombra;
	
	public virtual void Awake () {
		Projector proj = (Projector)gameObject.GetComponent(typeof(Projector));
		proj.material.SetTexture("_ShadowTex",texturaDaSombra);
	}
	
	public virtual void Main(){}
	
}
