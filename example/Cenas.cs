using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// The build's scene list. The engine's scenes are not here: each scene is a method that creates
/// its objects and sets their public fields as the inspector would, with blank placeholder assets
/// (a clip has a name and a length, a texture a name).
/// </summary>
public static class Cenas
{
	public static List<KeyValuePair<string, Action>> Lista()
	{
		List<KeyValuePair<string, Action>> lista = new List<KeyValuePair<string, Action>>();
		lista.Add(new KeyValuePair<string, Action>("Splash", Splash));
		for (int i = 1; i <= 40; i++) lista.Add(new KeyValuePair<string, Action>("Nivel" + i.ToString("00"), Nivel.Constroi));
		lista.Add(new KeyValuePair<string, Action>("introducao", Introducao));
		lista.Add(new KeyValuePair<string, Action>("MenuPrincipal", Menu));
		lista.Add(new KeyValuePair<string, Action>("MenuFloresta", Menu));
		lista.Add(new KeyValuePair<string, Action>("anuncios", Anuncios));
		lista.Add(new KeyValuePair<string, Action>("GameOver", GameOver));
		lista.Add(new KeyValuePair<string, Action>("FimDeMundo", () => FimDeMundo(Texto.F008, true, false)));
		lista.Add(new KeyValuePair<string, Action>("FimDeMundoFloresta", () => FimDeMundo(Texto.F012, false, true)));
		return lista;
	}

	public static string Xml { get { return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Acessorios.xml")); } }

	/// <summary>The shop's item images and the accessory prefabs, where Loja and Acessorios load them.</summary>
	public static void RegistraRecursos()
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(Xml);
		foreach (XmlElement item in xml.GetElementsByTagName("Acessorio"))
		{
			Hospedeiro.RegistraRecurso("Loja/" + item.GetAttribute("img"), Textura(item.GetAttribute("img")));
			GameObject prefab = Objeto(item.GetAttribute("prefab"), Vector3.zero);
			prefab.AddComponent<MeshRenderer>();
			Hospedeiro.MarcaComoAsset(prefab);
			Hospedeiro.RegistraRecurso("Acessorios/" + item.GetAttribute("prefab"), prefab);
		}
	}

	public static GameObject Objeto(string nome, Vector3 posicao, string tag = "Untagged")
	{
		GameObject g = new GameObject(nome) { tag = tag };
		g.transform.position = posicao;
		return g;
	}

	public static AudioClip Som(string nome, float duracao = 1) { return Hospedeiro.Clip(nome, duracao); }

	public static Texture2D Textura(string nome) { return new Texture2D { name = nome }; }

	static void Splash()
	{
		Objeto("AvisoVersao", Vector3.zero).AddComponent<AvisoVersao>().estilo = "aviso";
		GameObject logo = Objeto("Logo", Vector3.zero);
		GameObject fundo = Objeto("Fundo", Vector3.zero);
		logo.SetActive(false);
		fundo.SetActive(false);
		GameObject objeto = Objeto("Splash", Vector3.zero);
		Splash splash = objeto.AddComponent<Splash>();
		splash.logo = logo;
		splash.enabled = false;
		AvisoSplash aviso = objeto.AddComponent<AvisoSplash>();
		aviso.background = fundo;
		aviso.splashScript = splash;
		aviso.estilo = "aviso";
	}

	static void Introducao()
	{
		_Introducao introducao = Objeto("Introducao", Vector3.zero).AddComponent<_Introducao>();
		introducao.telas = new[] { Objeto("Tela1", Vector3.zero), Objeto("Tela2", Vector3.zero), Objeto("Tela3", Vector3.zero) };
	}

	static void Menu()
	{
		GameObject menu = Objeto("Menu", Vector3.zero);
		MenuPrincipal principal = menu.AddComponent<MenuPrincipal>();
		principal.somDeClique = Som("clique");
		principal.versaoDoJogo = "1.0";
		Loja loja = menu.AddComponent<Loja>();
		loja.xmlAcessorios = new TextAsset(Xml);
		loja.somComprar = Som("comprar");
		loja.somEquipar = Som("equipar");
		loja.somDesequipar = Som("desequipar");
		menu.AddComponent<Textos>();
	}

	static void Anuncios()
	{
		GameObject anuncios = Objeto("Anuncios", Vector3.zero);
		anuncios.AddComponent<TextoAnuncios>();
		anuncios.AddComponent<Interstitial>();
	}

	static void GameOver()
	{
		Objeto("GameOver", Vector3.zero).AddComponent<GameOverGUI>();
	}

	static void FimDeMundo(Texto mensagem, bool sobrevivencia, bool novoMundo)
	{
		FimDeMundo fim = Objeto("FimDeMundo", Vector3.zero).AddComponent<FimDeMundo>();
		fim.msg = mensagem;
		fim.msgUnlock = Texto.F009;
		fim.msgSurvival = sobrevivencia;
		fim.msgNewWorld = novoMundo;
		fim.cenaACarregar = "MenuFloresta";
	}
}
