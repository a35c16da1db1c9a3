// Stand-in for the game engine's immediate-mode GUI (no engine exists on these machines): nothing
// is drawn on a screen; each Box, Label and Button is recorded with what a screen would show, and
// a Button answers true on the frame the pointer is released inside it, when the press also began
// there in this scene.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>One thing drawn in a frame: kind, rect on screen, text or texture name, style, alpha.</summary>
	public class Desenho
	{
		public string Tipo;
		public Rect Retangulo;
		public string Texto;
		public string Estilo;
		public float Alfa;

		public Vector2 Centro { get { return new Vector2(Retangulo.x + Retangulo.width / 2, Retangulo.y + Retangulo.height / 2); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" [{2}] at {3:0},{4:0} {5:0}x{6:0}{7}", Tipo, (Texto ?? "").Replace("\n", "\\n"), Estilo,
				Retangulo.x, Retangulo.y, Retangulo.width, Retangulo.height, Alfa < 1 ? " alpha " + Alfa.ToString("0.00", CultureInfo.InvariantCulture) : "");
		}
	}

	public class GUISkin : Object { }

	public class GUIStyle
	{
		public string name = string.Empty;

		public static implicit operator GUIStyle(string nome) { return new GUIStyle { name = nome }; }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);
		// Each group's offset in GUI units and its visible rect on screen.
		static List<KeyValuePair<Vector2, Rect>> grupos = new List<KeyValuePair<Vector2, Rect>>();
		internal static bool clicou;

		// Every script's OnGUI starts from the same state.
		internal static void Reinicia()
		{
			matrix = Matrix4x4.identity;
			color = new Color(1, 1, 1, 1);
			skin = null;
			grupos.Clear();
		}

		static Rect NaTela(Rect r)
		{
			Vector2 deslocamento = grupos.Count > 0 ? grupos[grupos.Count - 1].Key : Vector2.zero;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + deslocamento.x, r.y + deslocamento.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + deslocamento.x + r.width, r.y + deslocamento.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Rect Visivel()
		{
			return grupos.Count > 0 ? grupos[grupos.Count - 1].Value : new Rect(0, 0, Screen.width, Screen.height);
		}

		static Rect Corta(Rect a, Rect b)
		{
			float x = Mathf.Max(a.xMin, b.xMin), y = Mathf.Max(a.yMin, b.yMin);
			return new Rect(x, y, Mathf.Max(0, Mathf.Min(a.xMax, b.xMax) - x), Mathf.Max(0, Mathf.Min(a.yMax, b.yMax) - y));
		}

		public static void BeginGroup(Rect r)
		{
			Vector2 deslocamento = grupos.Count > 0 ? grupos[grupos.Count - 1].Key : Vector2.zero;
			Rect visivel = Corta(Visivel(), NaTela(r));
			grupos.Add(new KeyValuePair<Vector2, Rect>(deslocamento + new Vector2(r.x, r.y), visivel));
		}

		public static void EndGroup() { grupos.RemoveAt(grupos.Count - 1); }

		// Records the control when any of it shows, and tells whether the pointer was pressed and released on it.
		static bool Desenha(string tipo, Rect r, string texto, GUIStyle estilo)
		{
			Rect tela = NaTela(r);
			Rect visivel = Corta(Visivel(), tela);
			if (visivel.width <= 0 || visivel.height <= 0) return false;
			Hospedeiro.desenhando.Add(new Desenho { Tipo = tipo, Retangulo = tela, Texto = texto, Estilo = estilo == null ? "" : estilo.name, Alfa = color.a });
			Vector2 ponteiro = new Vector2(Hospedeiro.ponteiro.x, Screen.height - Hospedeiro.ponteiro.y);
			if (tipo != "Button" || clicou || !Input.GetMouseButtonUp(0) || !visivel.Contains(ponteiro) || !visivel.Contains(Hospedeiro.pontoDoToque)) return false;
			clicou = true;
			return true;
		}

		public static void Box(Rect r, string texto) { Desenha("Box", r, texto, null); }

		public static void Box(Rect r, string texto, GUIStyle estilo) { Desenha("Box", r, texto, estilo); }

		public static void Label(Rect r, string texto) { Desenha("Label", r, texto, null); }

		public static void Label(Rect r, string texto, GUIStyle estilo) { Desenha("Label", r, texto, estilo); }

		public static void Label(Rect r, Texture imagem) { Desenha("Label", r, imagem == null ? "" : "<" + imagem.name + ">", null); }

		public static bool Button(Rect r, string texto) { return Desenha("Button", r, texto, null); }

		public static bool Button(Rect r, string texto, GUIStyle estilo) { return Desenha("Button", r, texto, estilo); }
	}
}
