/*
 * Centered loading label redrawn on every GUI pass. It shows the ad-loading text while the scene's
 * Interstitial, found once in Awake, reports carregandoAnuncio, and the plain loading text
 * otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class TextoAnuncios: MonoBehaviour {
    public GUISkin guiSkin;
    Textos textos;
    string textoLoading;
    Interstitial anuncios;

    public void Awake () {
        textos = (Textos)gameObject.AddComponent(typeof(Textos));
        anuncios = (Interstitial)FindObjectOfType(typeof(Interstitial));
    }

    public void OnGUI (){
        if(guiSkin) GUI.skin = guiSkin;
        if(anuncios.carregandoAnuncio)
            GUI.Label(new Rect(-5, Screen.height/2-20,Screen.width+10,40), textos.GetTexto(Texto.CARREGANDO_ANUNCIO),"texto24center");
        else
            GUI.Label(new Rect(-5, Screen.height/2-20,Screen.width+10,40), textos.GetTexto(Texto.CARREGANDO),"texto24center");
    }
}
