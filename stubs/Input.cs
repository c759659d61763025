// Stand-in for the Unity engine (UnityEngine): input, camera and 2D physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>The pointer in screen pixels; the host sets it.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>The host releases a key in the coming frame.</summary>
		public static void SetKeyUp(KeyCode key) { keysUp.Add(key); }

		internal static void Clear() { keysUp.Clear(); }
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1600, pixelHeight = 1000;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unitsPerPixel = 2 * orthographicSize / pixelHeight;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - pixelWidth / 2f) * unitsPerPixel, c.y + (p.y - pixelHeight / 2f) * unitsPerPixel, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1));
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 p)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the first enabled box on an active object that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			BoxCollider2D hit = GameObject.all.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<BoxCollider2D>())
				.FirstOrDefault(b => b.enabled && b.Holds(origin));
			return new RaycastHit2D { collider = hit };
		}
	}
}
