/*
 * Stand-in for the Unity engine's physics (not the engine itself): rigid bodies pushed along their
 * forward axis by their wheels and turned by their steered wheels, axis-aligned box colliders for
 * rays, spheres and contacts, and the collision record. Contacts come from driving, when a moving
 * body's box begins to overlap another box, and from the host. Engine.cs runs the fixed steps.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public Vector3 velocity;
		public bool isKinematic;
		internal Vector3 force;

		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }

		/// <summary>One fixed step: wheel torque along the forward axis, brakes against the motion, drag, the turn of the steered wheels, then the move.</summary>
		internal void Step(float dt)
		{
			Vector3 forward = transform.forward;
			List<WheelCollider> wheels = new List<WheelCollider>();
			Engine.Collect(gameObject, wheels, true);
			float push = 0, brake = 0;
			foreach (WheelCollider w in wheels)
			{
				push += w.motorTorque / w.radius;
				brake += Mathf.Abs(w.brakeTorque) / w.radius;
			}
			velocity += (force + forward * push) * (dt / mass);
			force = Vector3.zero;
			float speed = velocity.magnitude, slowed = Mathf.Max(0, speed - brake / mass * dt);
			velocity = speed > 0 ? velocity * (slowed / speed) : velocity;
			velocity = velocity * Mathf.Clamp01(1 - drag * dt);
			float along = Vector3.Dot(velocity, forward), tan = 0, steered = 0, steeredZ = 0, others = 0, otherZ = 0;
			foreach (WheelCollider w in wheels)
			{
				float z = (Quaternion.Inverse(transform.rotation) * (w.transform.position - transform.position)).z;
				if (w.steerAngle != 0)
				{
					steered++;
					steeredZ += z;
					tan += MathF.Tan(w.steerAngle * Mathf.Deg2Rad);
				}
				else
				{
					others++;
					otherZ += z;
				}
			}
			if (steered > 0 && others > 0 && steeredZ / steered != otherZ / others)
			{
				// The body yaws about its other wheels so that the steered ones roll the way they point.
				Quaternion turn = Quaternion.Euler(0, along * tan / steered / (steeredZ / steered - otherZ / others) * dt * Mathf.Rad2Deg, 0);
				transform.rotation = turn * transform.rotation;
				velocity = turn * velocity;
			}
			transform.position += velocity * dt;
			foreach (WheelCollider w in wheels)
				w.rpm = along / (2 * MathF.PI * w.radius) * 60;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;

		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
			return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y && min.z < otherMax.z && otherMin.z < max.z;
		}
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// <summary>The nearest box that the ray enters within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			hit.distance = distance;
			foreach (BoxCollider box in Boxes())
			{
				float near = 0, far = distance;
				Vector3 min = box.Min, max = box.Max;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
				{
					hit.collider = box;
					hit.distance = near;
				}
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (BoxCollider box in Boxes())
			{
				Vector3 min = box.Min, max = box.Max;
				Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if ((nearest - position).sqrMagnitude <= radius * radius)
					found.Add(box);
			}
			return found.ToArray();
		}

		static HashSet<KeyValuePair<BoxCollider, BoxCollider>> touching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		/// <summary>After the moving bodies move: a box under one that begins to overlap a box outside its tree makes contact, once a meeting.</summary>
		internal static void Touch(List<Rigidbody> moving)
		{
			List<BoxCollider> boxes = Boxes();
			HashSet<KeyValuePair<BoxCollider, BoxCollider>> now = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
			foreach (Rigidbody body in moving)
			{
				List<BoxCollider> own = new List<BoxCollider>();
				Engine.Collect(body.gameObject, own, true);
				foreach (BoxCollider a in own)
					foreach (BoxCollider b in boxes)
						if (!own.Contains(b) && a.Overlaps(b))
							now.Add(new KeyValuePair<BoxCollider, BoxCollider>(a, b));
			}
			foreach (KeyValuePair<BoxCollider, BoxCollider> pair in now)
				if (!touching.Contains(pair) && pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy)
					Contact(pair.Key.gameObject, pair.Value.gameObject, pair.Key.isTrigger || pair.Value.isTrigger);
			touching = now;
		}

		/// <summary>A and B touch: OnCollisionEnter, or OnTriggerEnter, on both, and on the object with the Rigidbody above each.</summary>
		public static void Contact(GameObject a, GameObject b, bool trigger)
		{
			string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
			foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } })
			{
				object other = trigger ? (object)pair[1].GetComponent<Collider>() : new Collision(pair[1]);
				if (other == null)
					throw new Exception(pair[1].name + " has no collider");
				Transform body = pair[0].transform;
				while (body != null && !body.gameObject.rigidbody)
					body = body.parent;
				pair[0].SendMessage(message, other);
				if (body != null && body != pair[0].transform)
					body.gameObject.SendMessage(message, other);
			}
		}

		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.Live())
				foreach (Component c in go.components)
					if (c is BoxCollider && !c.destroyed)
						boxes.Add((BoxCollider)c);
			return boxes;
		}
	}
}
