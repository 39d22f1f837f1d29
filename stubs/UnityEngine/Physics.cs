// Stand-in for the Unity engine (UnityEngine): box colliders, rigidbodies, rays and the orthographic camera.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's colliders, rigidbodies, raycasts and orthographic camera.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// The box in world space, from the transform's position and scale.
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			// The box ignores the transform's rotation and stays aligned to the world axes, unlike
			// Unity, where a box collider turns with its object.
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a0, a1, b0, b1;
			Bounds(out a0, out a1);
			other.Bounds(out b0, out b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}

	public class Rigidbody : Component
	{
		Vector3 m_velocity;

		// A force over one physics step of 0.02 s on a body of mass 1.
		public void AddForce(float x, float y, float z) { m_velocity += new Vector3(x, y, z) * 0.02f; }

		// Gravity, then the body moves by its velocity.
		internal void Move()
		{
			m_velocity.y -= 9.81f * Time.deltaTime;
			transform.position += m_velocity * Time.deltaTime;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			// Only box colliders are hit here, and a ray that starts inside a box hits it at
			// distance 0, unlike Unity, which hits any collider type and skips one that holds the
			// origin.
			foreach (GameObject go in Engine.s_objects)
				if (go.Live)
					foreach (Component c in go.m_components)
					{
						BoxCollider box = c as BoxCollider;
						float d;
						if (box != null && box.enabled && Enters(ray, box, out d) && d < best)
						{
							best = d;
							hit.collider = box;
							hit.point = ray.origin + ray.direction * d;
						}
					}
			return hit.collider != null;
		}

		static bool Enters(Ray ray, BoxCollider box, out float near)
		{
			Vector3 min, max;
			box.Bounds(out min, out max);
			near = 0f;
			float far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far;
		}

		internal static void Move()
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
				if (go.Live && go.rigidbody != null)
					go.rigidbody.Move();
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		// Orthographic: the ray starts on the camera's plane and looks along its forward axis.
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * orthographicSize * aspect, (p.y / Screen.height * 2f - 1f) * orthographicSize, 0f);
			return new Ray(transform.position + transform.rotation * local, transform.rotation * new Vector3(0f, 0f, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (orthographicSize * aspect) + 1f) * 0.5f * Screen.width, (local.y / orthographicSize + 1f) * 0.5f * Screen.height, local.z);
		}
	}
}
