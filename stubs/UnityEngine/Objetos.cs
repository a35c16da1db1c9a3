// Stand-in for the game engine's object model (no engine exists on these machines): objects and
// their null rules, GameObjects, components, behaviours, transforms and coroutines, each doing the
// plain real thing that the game's scripts rely on. The player loop that drives them is in
// Hospedeiro.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destruido;

		// A destroyed object compares equal to null and is false as a bool.
		public static bool operator ==(Object a, Object b)
		{
			bool aNulo = (object)a == null || a.destruido;
			bool bNulo = (object)b == null || b.destruido;
			if (aNulo || bNulo) return aNulo && bNulo;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && destruido; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object o) { Destroy(o, 0); }

		public static void Destroy(Object o, float segundos)
		{
			if (o != null) Hospedeiro.AgendaDestruicao(o, Time.time + segundos);
		}

		public static Object Instantiate(Object original, Vector3 posicao, Quaternion rotacao)
		{
			// Only a GameObject can be copied here: any other object fails the cast with
			// InvalidCastException, whereas Unity also clones a component together with its
			// GameObject and returns the copied component.
			return Hospedeiro.Copia((GameObject)original, posicao, rotacao);
		}

		public static Object FindObjectOfType(Type tipo)
		{
			Object[] achados = FindObjectsOfType(tipo);
			return achados.Length > 0 ? achados[0] : null;
		}

		// The array is made of the asked type, so that a cast such as (MeshRenderer[]) works.
		public static Object[] FindObjectsOfType(Type tipo)
		{
			List<Object> achados = new List<Object>();
			foreach (GameObject g in Hospedeiro.ObjetosAtivos())
				foreach (Component c in g.componentes)
					if (tipo.IsInstanceOfType(c) && !c.destruido) achados.Add(c);
			Array resultado = Array.CreateInstance(tipo, achados.Count);
			for (int i = 0; i < achados.Count; i++) resultado.SetValue(achados[i], i);
			return (Object[])resultado;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.transform.Raiz().gameObject.mantido = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		internal bool ativo = true;
		internal bool mantido;
		public string tag = "Untagged";
		public bool isStatic;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string nome) : this(nome, true) { }

		internal GameObject(string nome, bool naCena)
		{
			name = nome;
			transform = new Transform();
			transform.gameObject = this;
			componentes.Add(transform);
			if (naCena) Hospedeiro.objetos.Add(this);
		}

		public bool activeSelf { get { return ativo; } }

		internal bool ativoNaHierarquia
		{
			get { return ativo && (transform.parent == null || transform.parent.gameObject.ativoNaHierarquia); }
		}

		public void SetActive(bool valor)
		{
			ativo = valor;
			if (valor) Hospedeiro.Desperta(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type tipo)
		{
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			Hospedeiro.Desperta(this);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type tipo)
		{
			foreach (Component c in componentes)
				if (tipo.IsInstanceOfType(c) && !c.destruido) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public static GameObject FindGameObjectWithTag(string t)
		{
			GameObject[] achados = FindGameObjectsWithTag(t);
			return achados.Length > 0 ? achados[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string t)
		{
			// A tag that is not defined just gives an empty array here, unlike Unity, which throws
			// for it.
			return Hospedeiro.ObjetosAtivos().FindAll(g => g.tag == t).ToArray();
		}

		public void SendMessage(string metodo, object valor) { Hospedeiro.Envia(this, metodo, valor); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		// Loop state: Awake and Start each run once.
		internal bool desperto;
		internal bool iniciado;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }

		public Component GetComponent(Type tipo) { return gameObject.GetComponent(tipo); }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public bool CompareTag(string t) { return gameObject.CompareTag(t); }

		public void SendMessage(string metodo, object valor) { gameObject.SendMessage(metodo, valor); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator rotina)
		{
			Coroutine c = new Coroutine { rotina = rotina, dono = this };
			Hospedeiro.Avanca(c);
			if (!c.terminou) Hospedeiro.corrotinas.Add(c);
			return c;
		}

		/// <summary>Starts the named method of this script as a coroutine, which StopCoroutine(name) can stop.</summary>
		public Coroutine StartCoroutine(string metodo, object valor)
		{
			IEnumerator rotina = (IEnumerator)GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, new[] { valor });
			Coroutine c = StartCoroutine(rotina);
			c.nome = metodo;
			return c;
		}

		public void StopCoroutine(string metodo)
		{
			foreach (Coroutine c in Hospedeiro.corrotinas)
				if (c.dono == this && c.nome == metodo) c.terminou = true;
		}

		public static void print(object mensagem) { Debug.Log(mensagem); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 posicaoLocal;
		Quaternion rotacaoLocal = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform pai;
		internal List<Transform> filhos = new List<Transform>();

		public Vector3 localPosition { get { return posicaoLocal; } set { posicaoLocal = value; } }
		public Quaternion localRotation { get { return rotacaoLocal; } set { rotacaoLocal = value; } }

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return pai; }
			// Only world position and rotation are restored and localScale is left as it was,
			// whereas Unity's parent setter also adjusts localScale to keep the world scale under
			// a scaled parent.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (pai != null) pai.filhos.Remove(this);
				pai = value;
				if (pai != null) pai.filhos.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Transform Raiz() { return pai == null ? this : pai.Raiz(); }

		public Vector3 lossyScale
		{
			get { return pai == null ? localScale : Vector3.Scale(pai.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return pai == null ? posicaoLocal : pai.TransformPoint(posicaoLocal); }
			set { posicaoLocal = pai == null ? value : pai.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return pai == null ? rotacaoLocal : pai.rotation * rotacaoLocal; }
			set { rotacaoLocal = pai == null ? value : Quaternion.Inverse(pai.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value, Vector3.up); }
		}

		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 e = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(local.x / e.x, local.y / e.y, local.z / e.z);
		}

		public void Rotate(Vector3 angulos, Space espaco)
		{
			if (espaco == Space.Self) rotacaoLocal = rotacaoLocal * Quaternion.Euler(angulos);
			else rotation = Quaternion.Euler(angulos) * rotation;
		}

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public Transform FindChild(string nome) { return filhos.Find(f => f.gameObject.name == nome); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float segundos;

		public WaitForSeconds(float segundos) { this.segundos = segundos; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator rotina;
		internal MonoBehaviour dono;
		internal string nome;
		internal bool terminou;
		internal Coroutine aguardando;
		internal float ate;
		internal int quadro;
	}
}
