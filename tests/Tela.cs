using System.IO;
using UnityEngine;
using Xunit;

// The stand-in is static global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does: starts a scene with the printed events captured, runs
/// commands, finds what the last frame drew and taps it.
/// </summary>
public static class Tela
{
	static StringWriter saida;

	/// <summary>Starts the scene list at this scene (name or index) from a clean state.</summary>
	public static void Inicia(string cena)
	{
		saida = new StringWriter();
		Jogo.Saida = saida;
		Jogo.Inicia(cena);
	}

	/// <summary>Runs example commands, one per line or argument ("wait 1", "back", ...).</summary>
	public static void Executa(params string[] comandos)
	{
		foreach (string c in comandos) Jogo.Executa(c);
	}

	/// <summary>What was printed since the start (scene loads, sounds, addresses, logs).</summary>
	public static string Saida { get { return saida.ToString(); } }

	public static string Cena { get { return Hospedeiro.NomeDaCena; } }

	/// <summary>The drawn control with this text and/or style, or null.</summary>
	public static Desenho Procura(string texto, string estilo = null)
	{
		return Hospedeiro.Desenhos.Find(d => (texto == null || d.Texto == texto) && (estilo == null || d.Estilo == estilo));
	}

	/// <summary>The drawn control with this text and/or style; fails with what was drawn.</summary>
	public static Desenho Acha(string texto, string estilo = null)
	{
		Desenho d = Procura(texto, estilo);
		Assert.True(d != null, "\"" + texto + "\" [" + estilo + "] not drawn in " + Cena + ":\n  " + string.Join("\n  ", Hospedeiro.Desenhos));
		return d;
	}

	public static bool Mostra(string texto, string estilo = null) { return Procura(texto, estilo) != null; }

	/// <summary>Taps the control's centre, then runs a frame so the screen shows the result.</summary>
	public static void Toca(string texto, string estilo = null) { Toca(Acha(texto, estilo)); }

	public static void Toca(Desenho desenho)
	{
		Vector2 c = desenho.Centro;
		Jogo.Executa("tap " + (int)c.x + " " + (int)c.y);
		Jogo.Executa("wait 0.02");
	}
}
