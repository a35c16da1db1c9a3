using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part: starts the scene list at scene 0 (or the scene named on the command line),
/// reads one command a line and prints what happens and what the screen shows.
/// </summary>
public static class Jogo
{
	public static TextWriter Saida = Console.Out;

	public static void Main(string[] args)
	{
		Inicia(args.Length > 0 ? args[0] : null);
		string linha;
		while (!Hospedeiro.Saiu && (linha = Console.ReadLine()) != null) Executa(linha);
	}

	public static void Inicia(string cena)
	{
		Hospedeiro.RegistraCenas(Cenas.Lista());
		Hospedeiro.Tela(1024, 600);
		Cenas.RegistraRecursos();
		int indice = cena == null ? 0 : Hospedeiro.IndiceDaCena(cena);
		if (indice < 0) int.TryParse(cena, out indice);
		Hospedeiro.CarregaCena(indice);
		Imprime();
	}

	public static void Executa(string linha)
	{
		string[] p = linha.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		float[] n = Array.ConvertAll(p, x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0);
		switch (p[0])
		{
			case "wait": Quadros((int)(n[1] * 60)); break;
			case "tap":
				Hospedeiro.Pressiona(n[1], n[2]);
				Quadros(1);
				Hospedeiro.Solta();
				Quadros(1);
				break;
			case "drag":
				Hospedeiro.Pressiona(n[1], n[2]);
				Quadros(1);
				for (int i = 1; i <= 10; i++)
				{
					Hospedeiro.Move(n[1] + (n[3] - n[1]) * i / 10, n[2] + (n[4] - n[2]) * i / 10);
					Quadros(1);
				}
				Hospedeiro.Solta();
				Quadros(1);
				break;
			case "back":
				Hospedeiro.Tecla(KeyCode.Escape);
				Quadros(1);
				break;
			case "tilt": Hospedeiro.Inclina(new Vector3(n[1], n[2], 0)); break;
			case "background":
				Hospedeiro.PausaAplicativo(true);
				Quadros(1);
				break;
			case "screen":
				Saida.WriteLine("screen: " + Hospedeiro.NomeDaCena + " (" + Application.loadedLevel + ")");
				foreach (Desenho d in Hospedeiro.Desenhos) Saida.WriteLine("  " + d);
				break;
			case "objects":
				foreach (GameObject g in Hospedeiro.ObjetosAtivos()) Saida.WriteLine("  " + g.name + " [" + g.tag + "] " + g.transform.position);
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> k in Hospedeiro.Preferencias) Saida.WriteLine("  " + k.Key + " = " + Convert.ToString(k.Value, CultureInfo.InvariantCulture));
				break;
			default: Saida.WriteLine("unknown command: " + p[0]); break;
		}
	}

	static void Quadros(int quantos)
	{
		for (int i = 0; i < quantos && !Hospedeiro.Saiu; i++)
		{
			Hospedeiro.ExecutaQuadro();
			Imprime();
		}
	}

	static void Imprime()
	{
		foreach (string e in Hospedeiro.Eventos) Saida.WriteLine(e);
		Hospedeiro.Eventos.Clear();
	}
}
