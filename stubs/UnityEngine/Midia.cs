// Stand-in for the game engine's camera, rendering data, audio and animation (no engine exists on
// these machines): values are kept and read back, nothing is drawn and no sound is heard; sounds
// that start are recorded so the host can print them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		Matrix4x4? projecao;

		float aspecto { get { return (float)Screen.width / Screen.height; } }

		/// <summary>A ray from the camera through a screen point (origin bottom-left).</summary>
		public Ray ScreenPointToRay(Vector3 ponto)
		{
			float meiaAltura = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((ponto.x / Screen.width * 2 - 1) * meiaAltura * aspecto, (ponto.y / Screen.height * 2 - 1) * meiaAltura, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Matrix4x4 projectionMatrix
		{
			get { return projecao ?? Matrix4x4.Perspective(fieldOfView, aspecto, 0.3f, 1000); }
			set { projecao = value; }
		}

		/// <summary>The projection follows the field of view again.</summary>
		public void ResetProjectionMatrix() { projecao = null; }

		// Camera space looks down -z.
		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1, 1, 1)).inverse; }
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string texto) { text = texto; }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		Dictionary<string, Texture> texturas = new Dictionary<string, Texture>();

		public Material() { }

		public Material(Material origem)
		{
			name = origem.name;
			color = origem.color;
			mainTextureOffset = origem.mainTextureOffset;
			texturas = new Dictionary<string, Texture>(origem.texturas);
		}

		public void SetTexture(string nome, Texture textura) { texturas[nome] = textura; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public int lightmapIndex = 255;
		public Vector4 lightmapTilingOffset;

		/// <summary>
		/// Gets and sets the first entry of materials itself in this stub, whereas Unity's
		/// Renderer.material gives the renderer its own copy of the material the first time it is
		/// read.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class Projector : Behaviour
	{
		public Material material = new Material();
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		List<int[]> submalhas = new List<int[]> { new int[0] };

		public int[] triangles { get { return submalhas[0]; } set { submalhas = new List<int[]> { value }; } }

		public int subMeshCount { get { return submalhas.Count; } }

		public int[] GetTriangles(int submalha) { return submalhas[submalha]; }

		internal Bounds Limites()
		{
			if (vertices.Length == 0) return new Bounds();
			Vector3 min = vertices[0], max = vertices[0];
			foreach (Vector3 v in vertices)
			{
				min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
				max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
			}
			return new Bounds((min + max) / 2, max - min);
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		/// <summary>
		/// Reading mesh returns sharedMesh itself here, whereas Unity's MeshFilter.mesh first
		/// duplicates a shared mesh so that the filter owns the copy it returns.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;

		internal AnimationState Copia() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> estados = new List<AnimationState>();
		internal string tocando;

		public AnimationState this[string nome] { get { return estados.Find(e => e.name == nome); } }

		public bool Play(string nome)
		{
			if (this[nome] == null)
			{
				Debug.Log("Animation: estado desconhecido '" + nome + "' em " + gameObject.name);
				return false;
			}
			tocando = nome;
			return true;
		}

		public void CrossFade(string nome) { Play(nome); }

		public IEnumerator GetEnumerator() { return estados.GetEnumerator(); }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public float time;
		bool tocando;

		public bool isPlaying { get { return tocando; } }

		public void Play()
		{
			if (clip == null) return;
			tocando = true;
			Registra(clip, gameObject.name);
		}

		public void Stop()
		{
			tocando = false;
			time = 0;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 posicao) { PlayClipAtPoint(clip, posicao, 1); }

		/// <summary>
		/// Position and volume are ignored and the clip is only recorded with the source "ponto",
		/// whereas Unity creates a temporary audio source at that point which plays the clip and is
		/// then destroyed.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 posicao, float volume)
		{
			if (clip != null) Registra(clip, "ponto");
		}

		static void Registra(AudioClip clip, string fonte)
		{
			Hospedeiro.Eventos.Add("som: " + clip.name + " (" + fonte + (AudioListener.volume == 0 ? ", mudo" : "") + (AudioListener.pause ? ", pausado" : "") + ")");
		}

		// A clip plays from time at pitch until its end, while the listener is not paused.
		internal static void Avanca()
		{
			if (AudioListener.pause) return;
			foreach (AudioSource a in Object.FindObjectsOfType(typeof(AudioSource)))
				if (a.tocando)
				{
					a.time += a.pitch / 60f;
					if (a.time >= a.clip.length) a.Stop();
				}
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>Stand-in for the engine's script array: a growable list that turns into a typed array.</summary>
	public class Array
	{
		System.Collections.Generic.List<object> itens = new System.Collections.Generic.List<object>();

		public void Push(object item) { itens.Add(item); }

		public int length { get { return itens.Count; } }

		public object this[int indice] { get { return itens[indice]; } }

		public System.Array ToBuiltin(System.Type tipo)
		{
			System.Array resultado = System.Array.CreateInstance(tipo, itens.Count);
			for (int i = 0; i < itens.Count; i++) resultado.SetValue(itens[i], i);
			return resultado;
		}
	}
}
