/*
 * Drives the menu scenes end to end: each test starts a scene with Tela.Inicia, seeds PlayerPrefs,
 * then moves time and input on with Tela.Executa commands such as wait, tap, drag, tilt and back.
 * Tela.Toca taps a drawn element matched by its text and an optional style, Tela.Acha checks that
 * such an element is drawn and Tela.Mostra tells whether it is. Results are read from Tela.Cena,
 * the Tela.Saida log of scene loads, opened addresses and quitting, Hospedeiro.Desenhos and
 * PlayerPrefs. Several tests call Tela.Inicia again partway through to start a fresh scene with
 * new preferences.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The menu-side jobs (shared/JOBS.md 1-6, 21-23), played through the example's scenes.</summary>
public class MenuTests
{
	/// <summary>
	/// Notice that the introducao and MenuPrincipal scenes are expected to draw in the aviso style.
	/// </summary>
	const string Aviso = "Exclusive version to BGS game contest.";
	// A touch on no menu button.
	const string Vazio = "tap 300 450";

	/// <summary>
	/// True when an active object has exactly this name; used to tell which splash images and intro
	/// screens are showing.
	/// </summary>
	static bool Ativo(string nome) { return Hospedeiro.ObjetosAtivos().Exists(g => g.name == nome); }

	[Fact]
	public void Splash_MostraOAvisoEsmaeceECarregaAIntroducao()
	{
		Tela.Inicia("Splash");
		PlayerPrefs.SetInt("audio", 0);
		Tela.Executa("wait 1");
		// One second in, the preview notice is drawn and Logo is not yet active; by 6.5 s the
		// notice is gone, Logo and Fundo are showing and the telaPreta overlay has started to fade
		// below alpha 1.
		Assert.Contains(Hospedeiro.Desenhos, d => d.Estilo == "aviso" && d.Texto.StartsWith("This is a preview version"));
		Assert.False(Ativo("Logo"));
		Tela.Executa("wait 5.5");
		Assert.DoesNotContain(Hospedeiro.Desenhos, d => d.Texto.StartsWith("This is a preview version"));
		Assert.True(Ativo("Logo") && Ativo("Fundo"));
		Assert.True(Tela.Acha("", "telaPreta").Alfa < 1);
		// audio saved as 0 before the first wait leaves the listener volume at 0.
		Assert.Equal(0, AudioListener.volume);
		// After 1, 5.5 and 5 s of waiting, 11.5 s in all, the splash has loaded introducao, which
		// moves on to MenuPrincipal 13 s later; the Aviso notice is drawn in both.
		Tela.Executa("wait 5");
		Assert.Equal("introducao", Tela.Cena);
		Assert.Contains("cena: introducao (41)", Tela.Saida);
		Tela.Acha(Aviso, "aviso");
		Tela.Executa("wait 13");
		Assert.Equal("MenuPrincipal", Tela.Cena);
		Tela.Acha(Aviso, "aviso");
	}

	[Fact]
	public void Introducao_PassaAsTelasEVaiAoMenu_ToqueSoPulaDepoisDaPrimeiraVez()
	{
		Tela.Inicia("introducao");
		// On a first play the tap at 1 s does not skip anything: Tela1 shows, Tela2 replaces it at
		// 5 s, and the menu loads between 12.2 s and 12.7 s.
		Tela.Executa("wait 1", Vazio);
		Assert.Equal("introducao", Tela.Cena);
		Assert.True(Ativo("Tela1") && !Ativo("Tela2"));
		Tela.Executa("wait 4");
		Assert.True(Ativo("Tela2") && !Ativo("Tela1"));
		Tela.Executa("wait 7.2");
		Assert.Equal("introducao", Tela.Cena);
		Tela.Executa("wait 0.5");
		Assert.Equal("MenuPrincipal", Tela.Cena);

		Tela.Inicia("introducao");
		// With firstPlay 0 and level 21 reached, the same tap at 1 s skips straight to
		// MenuFloresta.
		PlayerPrefs.SetInt("firstPlay", 0);
		PlayerPrefs.SetInt("nivelAlcancado", 21);
		Tela.Executa("wait 1", Vazio);
		Assert.Equal("MenuFloresta", Tela.Cena);
	}

	[Fact]
	public void MenuPrincipal_JogarContinuarEnderecosESair()
	{
		Tela.Inicia("MenuPrincipal");
		Tela.Executa("wait 0.5");
		Tela.Toca("", "twitter");
		// Opened addresses are logged with the prefix "abre: "; only the start of each address is
		// checked.
		Assert.Contains("abre: https://twitter.com/intent/user?screen_name=", Tela.Saida);
		Tela.Toca("", "btGetPremium");
		Assert.Contains("abre: market://details?id=", Tela.Saida);
		// back plus a short wait raises the quit dialog, which hides Play until No is tapped.
		Tela.Executa("back", "wait 0.02");
		Tela.Acha("Are you sure want to quit?");
		Assert.False(Tela.Mostra("Play"));
		Tela.Toca("No");
		Tela.Toca("Play", "botao");
		// Play from the main menu loads Nivel01, reported by Application.loadedLevel as 1.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Nivel01", Tela.Cena);

		Tela.Inicia("MenuFloresta");
		// With nivelContinuar 5 the forest menu offers Continue in place of Play, and it leads to
		// Nivel05.
		PlayerPrefs.SetInt("nivelContinuar", 5);
		Tela.Executa("wait 0.5");
		Assert.False(Tela.Mostra("Play"));
		Tela.Toca("Continue", "botao");
		Assert.Equal("Nivel05", Tela.Cena);

		Tela.Inicia("MenuPrincipal");
		Tela.Executa("wait 0.5", "back", "wait 0.02");
		Tela.Toca("Yes");
		Tela.Executa("wait 0.5");
		// Yes in the quit dialog sets Hospedeiro.Saiu and logs "saiu do jogo" within half a
		// second.
		Assert.True(Hospedeiro.Saiu);
		Assert.Contains("saiu do jogo", Tela.Saida);
	}

	[Fact]
	public void ListaDeNiveis_BloqueiosPaginasEToqueQueNaoEArraste()
	{
		Tela.Inicia("MenuPrincipal");
		Tela.Executa("wait 0.5");
		Tela.Toca("Level Select");
		Tela.Executa("wait 0.2");
		Tela.Acha("The Farm");
		Tela.Acha("01", "btLevel");
		Tela.Acha("02", "btLevelBloqueado");
		// A 600 px right-to-left drag turns the level list to the forest page, where 21 is locked
		// and 01 is no longer drawn; the reverse drag brings the farm back.
		Tela.Executa("drag 800 300 200 300", "wait 1");
		Tela.Acha("The Forest");
		Tela.Acha("21", "btLevelBloqueado");
		Assert.False(Tela.Mostra("01"));
		Tela.Executa("drag 200 300 800 300", "wait 1");
		Tela.Acha("The Farm");
		// A swipe back while the list still slides to the forest: the list settles on the farm.
		Tela.Executa("drag 800 300 200 300", "drag 200 300 800 300", "wait 2");
		Assert.Equal(0, Tela.Acha("The Farm").Retangulo.x);
		Vector2 c = Tela.Acha("01", "btLevel").Centro;
		// Released on the button after moving 70 px with it: a drag, not a tap.
		Tela.Executa("drag " + (int)(c.x - 40) + " " + (int)c.y + " " + (int)(c.x + 30) + " " + (int)c.y, "wait 1");
		Assert.Equal("MenuPrincipal", Tela.Cena);
		Tela.Toca("01", "btLevel");
		Assert.Equal("Nivel01", Tela.Cena);
	}

	[Fact]
	public void Opcoes_AudioDicasCalibrarIdiomaCreditosEVoltar()
	{
		Tela.Inicia("MenuPrincipal");
		Tela.Executa("wait 0.5");
		Tela.Toca("", "botaoOptions");
		Tela.Acha("Options", "titulosMenu");
		// Each toggle shows the current state: tapping Audio On saves audio 0, sets the listener
		// volume to 0 and relabels the button Audio Off, and tapping that restores 1; tips toggle
		// the same way through mostrarDicas.
		Tela.Toca("Audio On");
		Assert.Equal(0, PlayerPrefs.GetInt("audio"));
		Assert.Equal(0, AudioListener.volume);
		Tela.Toca("Audio Off");
		Assert.Equal(1, PlayerPrefs.GetInt("audio"));
		Assert.Equal(1, AudioListener.volume);
		Tela.Acha("Audio On");
		Tela.Toca("Tips On");
		Assert.Equal(0, PlayerPrefs.GetInt("mostrarDicas"));
		Tela.Toca("Tips Off");
		Assert.Equal(1, PlayerPrefs.GetInt("mostrarDicas"));
		Tela.Acha("Tips On");

		// Calibrate saves the y value of the current tilt, 0.3 from "tilt 0.1 0.3", and its
		// success message replaces the button for more than 0.8 s but less than 1.1 s.
		Tela.Executa("tilt 0.1 0.3");
		Tela.Toca("Calibrate");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("inclinacao"));
		Tela.Acha("Successfully calibrated");
		Assert.False(Tela.Mostra("Calibrate"));
		Tela.Executa("wait 0.8");
		Tela.Acha("Successfully calibrated");
		Tela.Executa("wait 0.3");
		Assert.False(Tela.Mostra("Successfully calibrated"));

		Tela.Toca("Language");
		Tela.Toca("Portugues");
		// Choosing Portugues saves idioma, and after back the options screen and its toggles are
		// drawn in Portuguese.
		Assert.Equal("portugues", PlayerPrefs.GetString("idioma"));
		Tela.Executa("back", "wait 0.02");
		Tela.Acha("Opcoes", "titulosMenu");
		Tela.Acha("Som Ligado");
		Tela.Acha("Dicas Ligado");
		Tela.Toca("Creditos");
		// The credits are checked only by how two of the drawn lines end.
		Assert.Contains(Hospedeiro.Desenhos, d => d.Texto.EndsWith(" v.1.0"));
		Assert.Contains(Hospedeiro.Desenhos, d => d.Texto.EndsWith(" Todos os direitos reservados."));
		Tela.Toca("", "btSair");
		Tela.Acha("Opcoes", "titulosMenu");
		Tela.Executa("back", "wait 0.02");
		Tela.Acha("Jogar", "botao");
		Tela.Acha("Siga-nos");
	}

	[Fact]
	public void Loja_CompraPegaEquipaDesequipaPremiumDeslizaEFecha()
	{
		Tela.Inicia("MenuPrincipal");
		// With 2000 money, Buy costs 1200 (2000 to 800) and saves item b, Take adds a at no cost,
		// Equip saves a with the code bone and Unequip clears both.
		PlayerPrefs.SetInt("dinheiro", 2000);
		Tela.Executa("wait 0.5");
		Tela.Toca("", "btLoja");
		Tela.Executa("wait 0.2");
		Tela.Acha("Store", "textoGrande");
		Tela.Acha("2000", "texto");
		HashSet<string> imagens = new HashSet<string>();
		// Picture elements are drawn with text starting "<"; those seen before and after the swipe
		// are gathered so all 8 item pictures can be counted.
		Hospedeiro.Desenhos.ForEach(d => { if (d.Texto.StartsWith("<")) imagens.Add(d.Texto); });

		Tela.Toca("Buy");
		Assert.Equal(800, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal("b", PlayerPrefs.GetString("itens"));
		Tela.Acha("800", "texto");
		Tela.Toca("Take");
		Assert.Equal("ba", PlayerPrefs.GetString("itens"));
		Assert.Equal(800, PlayerPrefs.GetInt("dinheiro"));
		Tela.Toca("Equip");
		Assert.Equal("a", PlayerPrefs.GetString("itemEquipado"));
		Assert.Equal("bone", PlayerPrefs.GetString("itemCod"));
		Tela.Acha("Equipped", "equipado");
		Tela.Toca("Unequip");
		Assert.Equal("", PlayerPrefs.GetString("itemEquipado"));
		Assert.Equal("", PlayerPrefs.GetString("itemCod"));
		Assert.False(Tela.Mostra("Unequip"));

		// Premium shows its notice, and the close button appears only after 3 s.
		Tela.Toca("Premium");
		Tela.Acha("This is a premium exclusive item.", "textoAviso");
		Assert.False(Tela.Mostra("", "fechar"));
		Tela.Executa("wait 3");
		Tela.Acha("", "fechar");

		// A 700 px leftward drag slides the shelf so aureola is in view and bone is not.
		Tela.Executa("drag 800 300 100 300", "wait 1");
		Hospedeiro.Desenhos.ForEach(d => { if (d.Texto.StartsWith("<")) imagens.Add(d.Texto); });
		Tela.Acha("<aureola>");
		Assert.False(Tela.Mostra("<bone>"));
		Assert.Equal(8, imagens.Count);

		Tela.Toca("", "fechar");
		Tela.Acha("Play", "botao");
		Tela.Toca("", "btLoja");
		Tela.Acha("Store");
		// back from the reopened store returns to the main menu just as the close button did.
		Tela.Executa("back", "wait 0.02");
		Tela.Acha("Play", "botao");
	}

	[Fact]
	public void Anuncios_MostraCarregandoECarregaACenaGuardada()
	{
		Tela.Inicia("anuncios");
		// "#3" loads Nivel03, level 3, after a "Loading Ads" frame and then a "Loading" one; a
		// plain scene name such as GameOver loads that scene.
		PlayerPrefs.SetString("nivelACarregar", "#3");
		Tela.Executa("wait 0.02");
		Tela.Acha("Loading Ads", "texto24center");
		Tela.Executa("wait 0.02");
		Tela.Acha("Loading", "texto24center");
		Assert.Equal("Nivel03", Tela.Cena);
		Assert.Equal(3, Application.loadedLevel);

		Tela.Inicia("anuncios");
		PlayerPrefs.SetString("nivelACarregar", "GameOver");
		Tela.Executa("wait 0.1");
		Assert.Equal("GameOver", Tela.Cena);
	}

	[Fact]
	public void GameOver_SimRepeteONivelNaoVaiAoMenu()
	{
		Tela.Inicia("anuncios");
		PlayerPrefs.SetString("nivelACarregar", "GameOver");
		// With nivelJogado 7, Yes passes through anuncios again before Nivel07 loads, which the
		// log check after the GameOver entry shows.
		PlayerPrefs.SetInt("nivelJogado", 7);
		Tela.Executa("wait 0.1");
		Tela.Acha("Game over", "GameOver");
		Tela.Acha("Do you want to try again?");
		Tela.Toca("Yes");
		Tela.Executa("wait 0.2");
		Assert.Contains("cena: anuncios", Tela.Saida.Substring(Tela.Saida.IndexOf("cena: GameOver")));
		Assert.Equal("Nivel07", Tela.Cena);

		Tela.Inicia("GameOver");
		Tela.Executa("wait 0.1");
		// No also passes through anuncios and ends in MenuPrincipal.
		Tela.Toca("No");
		Tela.Executa("wait 0.2");
		Assert.Contains("cena: anuncios", Tela.Saida);
		Assert.Equal("MenuPrincipal", Tela.Cena);
	}

	[Fact]
	public void FimDeMundo_ParabensMensagensEToqueSoDepoisDe3s()
	{
		Tela.Inicia("FimDeMundo");
		Tela.Executa("wait 0.5");
		Tela.Acha("Congratulations");
		Tela.Acha("You have Finished the farm world");
		Tela.Acha("Survival mode is now unlocked");
		// Taps count only after 3 s: the one at 2.5 s leaves the scene as it is, the one at 3.1 s
		// loads MenuFloresta.
		Tela.Executa("wait 2", Vazio, "wait 0.1");
		Assert.Equal("FimDeMundo", Tela.Cena);
		Tela.Executa("wait 0.5", Vazio, "wait 0.1");
		Assert.Equal("MenuFloresta", Tela.Cena);

		Tela.Inicia("FimDeMundoFloresta");
		Tela.Executa("wait 0.1");
		Tela.Acha("You have finished the Forest world");
		Tela.Acha("A new game world is coming soon");
		// The forest ending draws its own messages and no survival unlock line.
		Assert.False(Tela.Mostra("Survival mode is now unlocked"));
	}
}
