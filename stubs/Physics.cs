// Stand-in for the game engine (not the engine itself): plain axis-aligned box physics for
// triggers, the character controller, rigidbodies, raycasts and mouse-over events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody { get { return rigidbody; } }
		public Bounds bounds { get { Bounds b; Box(transform.position, out b.min, out b.max); return b; } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }

		/// <summary>
		/// Ignores rotation, so the box stays axis-aligned, whereas the engine's colliders turn
		/// with their object. The box is sized by the absolute lossy scale: a unit box on an object
		/// at the origin with scale (2, -1, 1) spans (-1, -0.5, -0.5) to (1, 0.5, 0.5).
		/// </summary>
		internal void Box(Vector3 at, out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = at + Vector3.Scale(LocalCenter, s);
			Vector3 h = Vector3.Scale(LocalSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) * 0.5f;
			min = c - h;
			max = c + h;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float height = 2, radius = 0.5f;
		public bool isGrounded;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// Treats the controller as a box rather than the engine's capsule. With height 2 and
		/// radius 0.5 it becomes a 1 by 2 by 1 box.
		/// </summary>
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2, height, radius * 2); } }

		public CollisionFlags Move(Vector3 motion)
		{
			List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
			CollisionFlags flags = Physics.Sweep(this, motion, hits);
			isGrounded = (flags & CollisionFlags.Below) != 0;
			foreach (ControllerColliderHit hit in hits) gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		/// <summary>
		/// There is no mass, so the change is force times deltaTime. In the engine this matches
		/// only a body of mass 1.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class ConfigurableJoint : Component { }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 point, normal, moveDirection;
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static implicit operator int(LayerMask m) { return m.value; }

		// The project's layer names.
		static readonly Dictionary<string, int> names = new Dictionary<string, int> {
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 },
			{ "Pushable", 8 }, { "BG", 12 }, { "MG", 16 }, { "FG", 20 } };
		public static int NameToLayer(string name) { int l; return names.TryGetValue(name, out l) ? l : -1; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Skin = 1e-4f;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Collider mouseOver;

		internal static void Reset() { touching.Clear(); mouseOver = null; }

		static List<Collider> All()
		{
			return Engine.components.OfType<Collider>().Where(c => c.enabled && !c.destroyed && c.go.live && c.go.activeInHierarchy).ToList();
		}

		static bool Overlap(Collider a, Vector3 aAt, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Box(aAt, out amin, out amax);
			b.Box(b.transform.position, out bmin, out bmax);
			for (int i = 0; i < 3; i++)
				if (amin[i] >= bmax[i] - Skin || amax[i] <= bmin[i] + Skin) return false;
			return true;
		}

		// Moves a collider one axis at a time, stopping it against solid boxes.
		internal static CollisionFlags Sweep(Collider self, Vector3 motion, List<ControllerColliderHit> hits)
		{
			CollisionFlags flags = CollisionFlags.None;
			Vector3 pos = self.transform.position;
			List<Collider> solids = All().Where(c => !c.isTrigger && c.go != self.go).ToList();
			foreach (int axis in new[] { 1, 0, 2 })
			{
				float d = motion[axis];
				if (d == 0) continue;
				pos[axis] += d;
				foreach (Collider c in solids)
				{
					if (!Overlap(self, pos, c)) continue;
					Vector3 min, max, cmin, cmax;
					self.Box(pos, out min, out max);
					c.Box(c.transform.position, out cmin, out cmax);
					pos[axis] += d > 0 ? cmin[axis] - max[axis] : cmax[axis] - min[axis];
					Vector3 normal = Vector3.zero;
					normal[axis] = d > 0 ? -1 : 1;
					flags |= axis != 1 ? CollisionFlags.Sides : d < 0 ? CollisionFlags.Below : CollisionFlags.Above;
					if (hits != null) hits.Add(new ControllerColliderHit { collider = c, normal = normal, point = pos, moveDirection = motion.normalized });
				}
			}
			self.transform.position = pos;
			return flags;
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.components.OfType<Rigidbody>().Where(b => !b.isKinematic && !b.destroyed && b.go.live).ToList())
			{
				if (body.useGravity) body.velocity += gravity * dt;
				Collider col = body.collider;
				if (col == null || col.isTrigger) { body.transform.position += body.velocity * dt; continue; }
				List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
				Sweep(col, body.velocity * dt, hits);
				foreach (ControllerColliderHit hit in hits)
				{
					Vector3 v = body.velocity;
					for (int i = 0; i < 3; i++) if (hit.normal[i] != 0) v[i] = 0;
					body.velocity = v;
				}
			}

			List<Collider> all = All();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].go != all[j].go && Overlap(all[i], all[i].transform.position, all[j]))
						now.Add(Tuple.Create(all[i], all[j]));
			foreach (Tuple<Collider, Collider> p in now.Where(p => !touching.Contains(p)).ToList())
			{
				if (!p.Item1 || !p.Item2) continue;
				// Sends trigger events for any overlapping pair, whereas the engine needs a
				// rigidbody or character controller on at least one side.
				if (p.Item1.isTrigger || p.Item2.isTrigger)
				{
					Engine.Send(p.Item1.go, "OnTriggerEnter", p.Item2, false);
					Engine.Send(p.Item2.go, "OnTriggerEnter", p.Item1, false);
				}
				else
				{
					// Sends OnCollisionEnter for any two overlapping solid colliders, rigidbody or
					// not, and no exit event follows, unlike the engine.
					Engine.Send(p.Item1.go, "OnCollisionEnter", new Collision { collider = p.Item2 }, false);
					Engine.Send(p.Item2.go, "OnCollisionEnter", new Collision { collider = p.Item1 }, false);
				}
			}
			foreach (Tuple<Collider, Collider> p in touching.Where(p => !now.Contains(p)).ToList())
			{
				if (!p.Item1 || !p.Item2 || !(p.Item1.isTrigger || p.Item2.isTrigger)) continue;
				Engine.Send(p.Item1.go, "OnTriggerExit", p.Item2, false);
				Engine.Send(p.Item2.go, "OnTriggerExit", p.Item1, false);
			}
			touching = now;

			Camera cam = Camera.main;
			RaycastHit over;
			Collider under = cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out over, float.PositiveInfinity, -1) ? over.collider : null;
			if (under != mouseOver)
			{
				if (mouseOver) Engine.Send(mouseOver.go, "OnMouseExit", null, true);
				if (under) Engine.Send(under.go, "OnMouseEnter", null, true);
				mouseOver = under;
			}
		}

		/// <summary>
		/// Uses mask -1, so the "Ignore Raycast" layer is hit too, whereas the engine's default
		/// mask leaves that layer out.
		/// </summary>
		public static bool Raycast(Ray ray) { RaycastHit hit; return Raycast(ray, out hit, float.PositiveInfinity, -1); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}

		// Nearest box the ray enters; boxes that hold the origin are passed over.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in All())
			{
				if ((layerMask & (1 << c.go.layer)) == 0) continue;
				Vector3 min, max;
				c.Box(c.transform.position, out min, out max);
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				int axis = -1;
				float sign = 0;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (Math.Abs(d) < 1e-8f) { miss = o < min[i] || o > max[i]; continue; }
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					float s = -1;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1; }
					if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
					tmax = Math.Min(tmax, t2);
					miss = tmin > tmax;
				}
				if (miss || tmin < 0 || tmin > best) continue;
				best = tmin;
				Vector3 n = Vector3.zero;
				n[axis] = sign;
				hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * tmin, normal = n };
			}
			return hit.collider != null;
		}
	}
}
