// Stand-in for Unity's sound, animation, rendering, physics and navigation components. Nothing
// is heard, drawn or simulated: each keeps plain state that can be read back (an AudioSource
// playing or paused, an Animator's current state, a Renderer shown or not), Physics.Raycast
// treats each collider as a sphere along the ray, and a NavMeshAgent walks straight to its
// destination at its speed until stopped.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public bool paused { get; private set; }

		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = paused = false; }
		public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
		public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		internal string state = "";
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		/// <summary>
		/// Play changes the state at once, so GetCurrentAnimatorStateInfo sees the new state in the
		/// same frame; Unity applies a Play at the animator's next update.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
		public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		// x and y run 0 to 1 across the view, z is the distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = position - transform.position, f = transform.forward;
			float yaw = transform.eulerAngles.y * Mathf.Deg2Rad;
			// The right axis comes from the yaw alone, so camera roll is ignored here. Unity's
			// view turns with the roll.
			var right = new Vector3(Mathf.Cos(yaw), 0, -Mathf.Sin(yaw));
			var up = new Vector3(f.y * right.z - f.z * right.y, f.z * right.x - f.x * right.z, f.x * right.y - f.y * right.x);
			// X is scaled by the same half height as y, as if the view were square; Unity widens x
			// by the camera's aspect ratio.
			float z = Vector3.Dot(d, f), half = z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(0.5f + Vector3.Dot(d, right) / (2 * half), 0.5f + Vector3.Dot(d, up) / (2 * half), z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			bool hit = false;
			foreach (Collider c in Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()))
			{
				if (!c.enabled)
					continue;
				float r = c is SphereCollider s ? s.radius : 0.5f;
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, dir);
				float miss = toCentre.magnitude * toCentre.magnitude - along * along;
				if (miss > r * r)
					continue;
				float d = along - Mathf.Sqrt(r * r - miss);
				if (d >= 0 && d <= maxDistance && (!hit || d < hitInfo.distance))
				{
					hit = true;
					hitInfo = new RaycastHit { collider = c, point = origin + dir * d, distance = d };
				}
			}
			return hit;
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool walking;

		public Vector3 destination
		{
			get { return target; }
			set { target = value; walking = true; }
		}

		public void Stop() { walking = false; }

		void Update()
		{
			if (walking)
				transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}
}
