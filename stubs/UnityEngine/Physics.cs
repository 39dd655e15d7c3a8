// Stand-in for UnityEngine colliders, Rigidbody, Physics/Physics2D (nothing is ever hit) and LayerMask.
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			// This stub looks only on the collider's own GameObject. Unity also finds a Rigidbody
			// on a parent.
			get { return GetComponent<Rigidbody>(); }
		}

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		Vector3 m_Size = Vector3.one;

		public Vector3 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		public Vector3 center { get; set; }

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(m_Size, transform.lossyScale)); }
		}
	}

	public class SphereCollider : Collider
	{
		float m_Radius = 0.5f;

		public float radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}

		public Vector3 center { get; set; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		public Vector2 offset { get; set; }
	}

	public class BoxCollider2D : Collider2D
	{
		Vector2 m_Size = Vector2.one;

		public Vector2 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}
	}

	public class Rigidbody : Component
	{
		float m_Mass = 1f;
		bool m_UseGravity = true;

		public Vector3 velocity { get; set; }

		public Vector3 angularVelocity { get; set; }

		public bool isKinematic { get; set; }

		public bool useGravity
		{
			get { return m_UseGravity; }
			set { m_UseGravity = value; }
		}

		public float mass
		{
			get { return m_Mass; }
			set { m_Mass = value; }
		}

		public void AddForce(Vector3 force)
		{
		}

		public void MovePosition(Vector3 position)
		{
			// This stub moves the transform at once. Unity moves the body during the next physics
			// step.
			transform.position = position;
		}
	}

	public class Physics
	{
		public const int DefaultRaycastLayers = -5;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			return false;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			return new RaycastHit[0];
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get { return null; } }

		public Vector2 point { get; set; }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return false;
		}
	}

	public class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			return new RaycastHit2D();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return new RaycastHit2D();
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return null;
		}
	}

	public struct LayerMask
	{
		static List<string> s_Names = new List<string>(new string[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" });

		int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.m_Mask;
		}

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask m = new LayerMask();
			m.m_Mask = intVal;
			return m;
		}

		// Layers the project would have defined in its tag manager get the next free user layer (8..31).
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			int i = s_Names.IndexOf(layerName);
			if (i >= 0)
			{
				return i;
			}
			if (s_Names.Count >= 32)
			{
				return -1;
			}
			s_Names.Add(layerName);
			return s_Names.Count - 1;
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < s_Names.Count ? s_Names[layer] : "";
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0)
				{
					mask |= 1 << l;
				}
			}
			return mask;
		}
	}
}
