// Stand-in for the Unity engine (not Unity's code): 2D physics as the game uses it (bodies that fall
// and move, box colliders that report when they begin to touch), the camera and 3D raycasts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		static Vector2 gravity = new Vector2(0, -9.81f);

		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
		public float mass = 1;
		bool sleeping;
		Vector2 force;

		/// <summary>
		/// The force changes the velocity at the next fixed step.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			this.force += force;
		}

		public void Sleep()
		{
			sleeping = true;
		}

		public void WakeUp()
		{
			sleeping = false;
		}

		// An awake body that is not kinematic falls, and every awake body moves by its velocity.
		internal static void Step()
		{
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				if (body.sleeping) { continue; }
				if (!body.isKinematic) {
					body.velocity += (gravity * body.gravityScale + body.force / body.mass) * Time.fixedDeltaTime;
				}
				body.force = Vector2.zero;
				body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Collider2D : Component
	{
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		public bool isTrigger;

		internal static void Clear()
		{
			touching.Clear();
		}

		/// <summary>
		/// After a fixed step: two active boxes that begin to overlap, one of them on a body, each get
		/// OnTriggerEnter2D when either is a trigger, else OnCollisionEnter2D.
		/// </summary>
		internal static void Contacts()
		{
			BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			List<(BoxCollider2D, BoxCollider2D)> begun = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Length; i++) {
				for (int j = i + 1; j < boxes.Length; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if ((!a.rigidbody2D && !b.rigidbody2D) || !a.Overlaps(b)) { continue; }
					now.Add((a, b));
					if (!touching.Contains((a, b))) { begun.Add((a, b)); }
				}
			}
			touching = now;
			foreach ((BoxCollider2D a, BoxCollider2D b) in begun) {
				a.Touched(b);
				b.Touched(a);
			}
		}

		void Touched(Collider2D other)
		{
			if (!gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) { return; }
			Collision2D collision = new Collision2D();
			collision.gameObject = other.gameObject;
			foreach (Component c in gameObject.components.ToArray()) {
				MonoBehaviour behaviour = c as MonoBehaviour;
				if ((object)behaviour == null || !behaviour.enabledNow) { continue; }
				if (isTrigger || other.isTrigger) {
					behaviour.Send("OnTriggerEnter2D", other);
				}
				else {
					behaviour.Send("OnCollisionEnter2D", collision);
				}
			}
		}
	}

	/// <summary>
	/// An axis-aligned box of this size around the transform's position.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
	}

	public struct RaycastHit
	{
	}

	public class Camera : Component
	{
		/// <summary>
		/// The first active camera.
		/// </summary>
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

		// The stand-in draws nothing, so a ray leaves from the camera straight into the screen.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Ray ray = new Ray();
			ray.origin = transform.position;
			ray.direction = new Vector3(0, 0, 1);
			return ray;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The stand-in has no 3D colliders, so a ray hits nothing.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
