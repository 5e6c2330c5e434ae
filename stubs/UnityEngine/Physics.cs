// Stand-in for the Unity 4 engine, not Unity's code: rigidbodies, colliders as axis-aligned boxes,
// trigger and collision messages, raycasts and a nav agent that walks straight to its destination.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
		internal Vector3 force;

		/// <summary>A force over the next physics step.</summary>
		public void AddForce(Vector3 added) { force = force + added; }
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	/// <summary>A Component in Unity; a Behaviour here, for the same enabled switch.</summary>
	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>Half the size of the box around the object, from its own scale.</summary>
		internal abstract Vector3 Extent(Vector3 scale);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Extent(Vector3 s) { return new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) * 0.5f; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Extent(Vector3 s) { float r = radius * Math.Max(s.x, Math.Max(s.y, s.z)); return new Vector3(r, r, r); }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Extent(Vector3 s) { return new Vector3(radius * s.x, Math.Max(height / 2, radius) * s.y, radius * s.z); }
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		/// <summary>The other side's rigidbody object where it has one, else its collider's.</summary>
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		/// <summary>The rigidbody's transform where the collider hit has one, else the collider's.</summary>
		public Transform transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float skin = 0.01f;
		static Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool>();

		/// <summary>Moves agents and bodies, sends the trigger and collision messages, then pushes bodies out of solids.</summary>
		internal static void Step(float dt)
		{
			foreach (NavMeshAgent agent in Engine.Live<NavMeshAgent>()) agent.Move(dt);
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					ConstantForce constant = body.GetComponent<ConstantForce>();
					if (constant && constant.enabled) body.force = body.force + constant.force;
					body.velocity = (body.velocity + (body.force + (body.useGravity ? gravity : new Vector3(0, 0, 0))) * dt) * Math.Max(0, 1 - body.drag * dt);
					body.transform.position = body.transform.position + body.velocity * dt;
				}
				body.force = new Vector3(0, 0, 0);
			}

			List<Collider> colliders = Engine.Live<Collider>();
			List<Rigidbody> bodies = colliders.ConvertAll(Body);
			Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((bodies[i] || bodies[j]) && !ReferenceEquals(bodies[i], bodies[j]) && Overlap(a, b, skin) != null)
						now[Tuple.Create(a, b)] = a.isTrigger || b.isTrigger;
				}
			// Colliders come in the scene's order, so a pair is always keyed the same way round.
			foreach (KeyValuePair<Tuple<Collider, Collider>, bool> pair in touching)
				if (!now.ContainsKey(pair.Key)) Tell(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
			foreach (KeyValuePair<Tuple<Collider, Collider>, bool> pair in now)
			{
				bool held = touching.ContainsKey(pair.Key);
				if (!held || !pair.Value) Tell(pair.Key.Item1, pair.Key.Item2, pair.Value, held ? "Stay" : "Enter");
			}
			touching = now;

			for (int i = 0; i < colliders.Count; i++)
			{
				Rigidbody body = bodies[i];
				if (!body || body.isKinematic || colliders[i].isTrigger) continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					if (colliders[j].isTrigger || ReferenceEquals(bodies[j], body)) continue;
					Vector3? push = Overlap(colliders[i], colliders[j], 0);
					if (push == null) continue;
					body.transform.position = body.transform.position + push.Value;
					Vector3 normal = push.Value.normalized;
					float into = Vector3.Dot(body.velocity, normal);
					if (into < 0) body.velocity = body.velocity - normal * into;
				}
			}
		}

		static void Tell(Collider a, Collider b, bool trigger, string phase)
		{
			if (trigger)
			{
				Engine.SendAll(a.gameObject, "OnTrigger" + phase, b);
				Engine.SendAll(b.gameObject, "OnTrigger" + phase, a);
				return;
			}
			Vector3 normal = (Overlap(a, b, skin) ?? new Vector3(0, 0, 0)).normalized;
			Engine.SendAll(a.gameObject, "OnCollision" + phase, Hit(b, normal));
			Engine.SendAll(b.gameObject, "OnCollision" + phase, Hit(a, -normal));
		}

		static Collision Hit(Collider other, Vector3 normal)
		{
			Rigidbody body = Body(other);
			return new Collision { gameObject = body ? body.gameObject : other.gameObject, contacts = new[] { new ContactPoint { normal = normal } } };
		}

		/// <summary>The nearest collider crossed within the distance, passing over one that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 way = direction.normalized;
			float nearest = distance;
			bool found = false;
			foreach (Collider collider in Engine.Live<Collider>())
			{
				Vector3 centre = collider.transform.position, extent = collider.Extent(collider.transform.localScale);
				float enter = 0, leave = nearest;
				bool inside = true;
				for (int k = 0; k < 3; k++)
				{
					float from = Axis(origin, k) - Axis(centre, k), step = Axis(way, k), half = Axis(extent, k);
					inside &= Math.Abs(from) <= half;
					if (Math.Abs(step) < 1e-9f)
					{
						if (Math.Abs(from) > half) leave = -1;
						continue;
					}
					float t1 = (-half - from) / step, t2 = (half - from) / step;
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (inside || enter > leave) continue;
				nearest = enter;
				Rigidbody body = Body(collider);
				hit.transform = body ? body.transform : collider.transform;
				found = true;
			}
			return found;
		}

		/// <summary>Null when the boxes are apart by more than the gap; else the shortest move of a out of b.</summary>
		static Vector3? Overlap(Collider a, Collider b, float gap)
		{
			Vector3 ca = a.transform.position, cb = b.transform.position;
			Vector3 ea = a.Extent(a.transform.localScale), eb = b.Extent(b.transform.localScale);
			float least = float.MaxValue;
			Vector3 push = new Vector3(0, 0, 0);
			for (int k = 0; k < 3; k++)
			{
				float apart = Axis(ca, k) - Axis(cb, k), depth = Axis(ea, k) + Axis(eb, k) - Math.Abs(apart);
				if (depth < -gap || (gap == 0 && depth <= 0)) return null;
				if (depth < least)
				{
					least = depth;
					push = new Vector3(k == 0 ? 1 : 0, k == 1 ? 1 : 0, k == 2 ? 1 : 0) * ((apart < 0 ? -1 : 1) * Math.Max(depth, 1e-6f));
				}
			}
			return push;
		}

		static float Axis(Vector3 v, int k) { return k == 0 ? v.x : k == 1 ? v.y : v.z; }

		/// <summary>The rigidbody on the collider's object or the nearest parent.</summary>
		static Rigidbody Body(Collider collider)
		{
			for (Transform t = collider.transform; t; t = t.parent)
				if (t.GetComponent<Rigidbody>()) return t.GetComponent<Rigidbody>();
			return null;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8;
		public bool updateRotation = true;
		Vector3 destination;
		bool going;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			going = true;
			return true;
		}

		public void ResetPath() { going = false; }

		/// <summary>Straight toward the destination at speed, turning to face the way it goes.</summary>
		internal void Move(float dt)
		{
			if (!going) return;
			Vector3 way = destination - transform.position;
			if (way.magnitude <= speed * dt)
			{
				transform.position = destination;
				return;
			}
			transform.position = transform.position + way.normalized * (speed * dt);
			if (updateRotation) transform.rotation = Quaternion.Euler(0, (float)(Math.Atan2(way.x, way.z) * 180 / Math.PI), 0);
		}
	}
}
