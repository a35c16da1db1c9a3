// Stand-in for the game engine's physics (no engine exists on these machines), plain on purpose:
// no collision response, no gravity, no friction. Bodies move by their velocity each step, which
// loses their drag; overlapping bounds send the trigger and collision messages; rays hit the
// nearest bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 forca) { AddForce(forca, ForceMode.Force); }

		// Mass is 1: a force or an acceleration acts over one physics step.
		public void AddForce(Vector3 forca, ForceMode modo)
		{
			if (isKinematic) return;
			velocity += modo == ForceMode.Force || modo == ForceMode.Acceleration ? forca * Time.fixedDeltaTime : forca;
		}

		internal void Move()
		{
			if (isKinematic) return;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			// Each step the velocity loses drag x step of itself.
			velocity -= velocity * Mathf.Min(1, drag * Time.fixedDeltaTime);
			transform.position += velocity * Time.fixedDeltaTime;
		}
	}

	public class Collider : Component
	{
		bool ligado = true;
		public bool isTrigger;

		// Switched off, a collider loses its contacts, so switched on again it enters anew.
		public bool enabled
		{
			get { return ligado; }
			set { if (!value) Physics.Esquece(this); ligado = value; }
		}

		// World bounds from the transform's position and scale; rotation is ignored.
		public Bounds bounds
		{
			get
			{
				Vector3 escala = transform.lossyScale;
				escala = new Vector3(Mathf.Abs(escala.x), Mathf.Abs(escala.y), Mathf.Abs(escala.z));
				return new Bounds(transform.position + Vector3.Scale(escala, Centro()), Vector3.Scale(escala, Tamanho()));
			}
		}

		internal virtual Vector3 Centro() { return Vector3.zero; }

		internal virtual Vector3 Tamanho() { return Vector3.zero; }

		internal Rigidbody Corpo()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.rigidbody) return t.rigidbody;
			return null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 Centro() { return center; }

		internal override Vector3 Tamanho() { return size; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 Centro() { return center; }

		internal override Vector3 Tamanho() { return new Vector3(2, 2, 2) * radius; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;

		internal override Vector3 Centro() { return center; }

		internal override Vector3 Tamanho() { return new Vector3(2 * radius, Mathf.Max(height, 2 * radius), 2 * radius); }
	}

	public class MeshCollider : Collider
	{
		public bool convex;
		public Mesh sharedMesh;

		internal override Vector3 Centro() { return sharedMesh == null ? Vector3.zero : sharedMesh.Limites().center; }

		internal override Vector3 Tamanho() { return sharedMesh == null ? Vector3.zero : sharedMesh.Limites().size; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static List<KeyValuePair<Collider, Collider>> tocando = new List<KeyValuePair<Collider, Collider>>();
		static List<KeyValuePair<Collider, Collider>> ignorados = new List<KeyValuePair<Collider, Collider>>();

		internal static void Reinicia()
		{
			tocando.Clear();
			ignorados.Clear();
		}

		internal static void Esquece(Collider c)
		{
			tocando.RemoveAll(p => p.Key == c || p.Value == c);
		}

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignorados.Add(new KeyValuePair<Collider, Collider>(a, b));
		}

		static bool Ignorado(Collider a, Collider b)
		{
			return ignorados.Exists(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
		}

		static List<Collider> Ativos()
		{
			List<Collider> lista = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
				if (c.enabled) lista.Add(c);
			return lista;
		}

		/// <summary>One physics step: bodies move, then overlaps that begin, last or end send their messages.</summary>
		internal static void Passo()
		{
			foreach (Rigidbody r in Object.FindObjectsOfType(typeof(Rigidbody))) r.Move();
			List<Collider> colliders = Ativos();
			List<KeyValuePair<Collider, Collider>> agora = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.Corpo(), rb = b.Corpo();
					if ((ra == null && rb == null) || ra == rb || Ignorado(a, b) || !a.bounds.Intersects(b.bounds)) continue;
					KeyValuePair<Collider, Collider> par = new KeyValuePair<Collider, Collider>(a, b);
					agora.Add(par);
					bool gatilho = a.isTrigger || b.isTrigger;
					if (!tocando.Contains(par))
					{
						if (gatilho) Avisa(a, b, "OnTriggerEnter");
						else
						{
							Hospedeiro.Envia(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
							Hospedeiro.Envia(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
						}
					}
					else if (gatilho) Avisa(a, b, "OnTriggerStay");
				}
			foreach (KeyValuePair<Collider, Collider> par in tocando)
				if (!agora.Contains(par) && colliders.Contains(par.Key) && colliders.Contains(par.Value) && (par.Key.isTrigger || par.Value.isTrigger))
					Avisa(par.Key, par.Value, "OnTriggerExit");
			tocando = agora;
		}

		static void Avisa(Collider a, Collider b, string mensagem)
		{
			Hospedeiro.Envia(a.gameObject, mensagem, b);
			Hospedeiro.Envia(b.gameObject, mensagem, a);
		}

		public static bool Raycast(Ray raio, out RaycastHit hit) { return Raycast(raio.origin, raio.direction, out hit, float.PositiveInfinity); }

		public static bool Raycast(Vector3 origem, Vector3 direcao, out RaycastHit hit) { return Raycast(origem, direcao, out hit, float.PositiveInfinity); }

		/// <summary>The nearest enabled collider whose bounds the ray enters; one it starts inside is passed over.</summary>
		public static bool Raycast(Vector3 origem, Vector3 direcao, out RaycastHit hit, float distanciaMaxima)
		{
			hit = new RaycastHit();
			Ray raio = new Ray(origem, direcao);
			float melhor = distanciaMaxima;
			foreach (Collider c in Ativos())
			{
				Bounds b = c.bounds;
				float distancia;
				if (b.Contains(origem) || !b.IntersectRay(raio, out distancia) || distancia > melhor) continue;
				melhor = distancia;
				hit = new RaycastHit { point = raio.GetPoint(distancia), distance = distancia, collider = c };
			}
			return hit.collider != null;
		}
	}
}
