/*
 * Adds a Textos component in the GameOver scene and checks that it answers in English, then in
 * Portuguese after Traduzir, which also saves idioma to PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class ConstrucaoTests
{
	[Fact]
	public void TextosResponde_EmInglesEDepoisEmPortugues()
	{
		Tela.Inicia("GameOver");
		Textos textos = new GameObject("Textos").AddComponent<Textos>();
		Assert.Equal("Play", textos.GetTexto(Texto.JOGAR));
		textos.Traduzir("portugues");
		Assert.Equal("Jogar", textos.GetTexto(Texto.JOGAR));
		Assert.Equal("portugues", PlayerPrefs.GetString("idioma"));
	}
}
