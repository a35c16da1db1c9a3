/*
 * Plays scenes through the Tela helpers and checks what the game's scripts store or show: the
 * calibration taken from the first tilt, career points added to the saved total, tips settings
 * that survive a language change, a re-read or a return to the menu, and music heard after audio
 * is switched on in the menu. Each test starts a scene with Tela.Inicia, seeds PlayerPrefs before
 * the first wait, then drives the scene with Tela.Executa commands and Tela.Toca taps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The slips mended in the game's scripts, each played through the game.</summary>
public class CorrecoesTests
{
	[Fact]
	public void PrimeiraInclinacaoEhALeituraY()
	{
		Tela.Inicia("MenuPrincipal");
		Tela.Executa("tilt 0.3 0.6", "wait 0.1");
		// The tilt command gives x 0.3 and y 0.6, so the stored calibration must be 0.6, the y
		// value.
		Assert.Equal(0.6f, (float)Hospedeiro.Preferencias["inclinacao"]);
	}

	[Fact]
	public void PontosDaCarreiraSaoGuardados()
	{
		Tela.Inicia("MenuPrincipal");
		PlayerPrefs.SetInt("mostrarDicas", 0);
		PlayerPrefs.SetInt("pontosCarreira", 100);
		Tela.Executa("wait 0.1");
		Tela.Toca("Play");
		Tela.Executa("wait 0.1");
		Tela.Toca("Start");
		Tela.Executa("tilt 0 1", "wait 5");
		int bonus = int.Parse(Tela.Acha(null, "bonusTotal").Texto);
		Assert.Equal(100 + bonus, PlayerPrefs.GetInt("pontosCarreira"));
	}

	[Fact]
	public void DicasSemChaveContinuamLigadasAposTrocarIdioma()
	{
		Tela.Inicia("MenuPrincipal");
		Tela.Executa("wait 0.1");
		Tela.Toca(null, "botaoOptions");
		Tela.Toca("Language");
		Tela.Toca("Portugues");
		Tela.Toca(null, "btSair");
		Tela.Acha("Dicas Ligado");
	}

	[Fact]
	public void DicasDesligadasERelidasMantemAsOutras()
	{
		Tela.Inicia("Nivel01");
		Tela.Executa("wait 0.1");
		Tela.Toca("Start");
		Tela.Executa("tilt 0 0.5", "wait 0.9");
		Tela.Toca(null, "checked");
		Tela.Toca(null, "checkbox");
		Tela.Toca(null, "btFechar");
		Assert.Equal(1, PlayerPrefs.GetInt("mostrarDicas"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Dicas"));
	}

	// Audio saved off pauses the listener in the menu; switching it on there lets the level be heard.
	[Fact]
	public void AudioLigadoNoMenuTiraAPausa()
	{
		Tela.Inicia("MenuPrincipal");
		PlayerPrefs.SetInt("audio", 0);
		Tela.Executa("wait 0.1");
		Tela.Toca(null, "botaoOptions");
		Tela.Toca("Audio Off");
		Tela.Executa("back", "wait 0.02");
		Tela.Toca("Play");
		Tela.Executa("wait 0.1");
		Tela.Toca("Start");
		// Sounds are logged as "som: clip (source)", with ", mudo" or ", pausado" added when the
		// listener is muted or paused, so this exact line means neither.
		Assert.Contains("som: trilha (Musica)", Tela.Saida);
		Tela.Executa("wait 1");
		Assert.True(GameObject.FindGameObjectWithTag("Musica").audio.time > 0.9f);
	}

	[Fact]
	public void DicasSemChaveNoIdiomaEscolhidoAoVoltarAoMenu()
	{
		Tela.Inicia("Nivel01");
		PlayerPrefs.SetString("idioma", "portugues");
		Tela.Executa("wait 0.1");
		Tela.Toca("Start");
		Tela.Executa("back", "wait 0.02");
		Tela.Toca("Quit");
		Tela.Executa("wait 0.2");
		Tela.Toca(null, "botaoOptions");
		Tela.Acha("Dicas Ligado");
	}
}
