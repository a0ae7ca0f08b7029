// Stand-in for the Unity engine (not Unity itself): textures, sound, animation, rendering,
// colliders, rays, bodies and terrain, with only the members that the game's scripts call.
// Nothing is drawn or heard: a sound prints the clip it plays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Set by the scene: the clip that Play plays, and whether it plays as the object comes
		/// into the scene.</summary>
		public AudioClip clip;
		public bool playOnAwake;

		public void Play() => Engine.Print("sound: " + (clip?.name ?? name));
		public void PlayOneShot(AudioClip clip) => Engine.Print("sound: " + clip?.name);
	}

	/// <summary>Every clip lasts one second.</summary>
	public class Animation : Behaviour
	{
		string clip;
		float startedAt = float.NegativeInfinity;

		public bool isPlaying => Time.time - startedAt < 1;

		/// <summary>A clip that is already playing goes on; any other starts from its beginning.</summary>
		public bool Play(string animation)
		{
			if (!(isPlaying && clip == animation))
			{
				clip = animation;
				startedAt = Time.time;
			}
			return true;
		}
	}

	public class Material
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) => textures[name] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		/// <summary>The renderer's own material, made on first use.</summary>
		public Material material => _material ??= new Material();

		internal override Component Copy()
		{
			var r = (Renderer)base.Copy();
			r._material = null;
			return r;
		}
	}

	public class Light : Behaviour { }

	/// <summary>A box: center and size in the object's own space.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>The world box that holds the turned and scaled box.</summary>
		internal (Vector3 min, Vector3 max) Bounds()
		{
			var corners = from sx in new[] { -0.5f, 0.5f } from sy in new[] { -0.5f, 0.5f } from sz in new[] { -0.5f, 0.5f }
				select transform.TransformPoint(center + new Vector3(sx * size.x, sy * size.y, sz * size.z));
			var list = corners.ToList();
			return (new Vector3(list.Min(c => c.x), list.Min(c => c.y), list.Min(c => c.z)), new Vector3(list.Max(c => c.x), list.Max(c => c.y), list.Max(c => c.z)));
		}
	}

	/// <summary>Walks on flat ground at y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			float bottom = Bounds().min.y;
			isGrounded = bottom <= 0.001f;
			if (bottom < 0) transform.position += new Vector3(0, -bottom, 0);
		}
	}

	/// <summary>A body of mass 1 that falls to the ground at y = 0.</summary>
	public class Rigidbody : Component
	{
		Vector3 velocity;

		/// <summary>The force, in the body's own axes, acts for one 0.02 s physics step.</summary>
		public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * 0.02f;

		internal void Fall()
		{
			velocity += new Vector3(0, -9.81f * Time.deltaTime, 0);
			transform.position += velocity * Time.deltaTime;
			if (transform.position.y > 0) return;
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);
			velocity = Vector3.zero;
		}
	}

	/// <summary>Flat ground at the terrain object's own height.</summary>
	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain => Engine.Live.Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null && t.enabled);
		public float SampleHeight(Vector3 worldPosition) => transform.position.y;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object along the ray, within maxDistance.
		/// A collider that holds the ray's origin is not hit, nor is a trigger (the project setting
		/// that lets queries hit triggers is off, so the loader triggers across the run don't stop a
		/// shot).</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction / direction.magnitude;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Engine.Live.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.isTrigger).ToList())
			{
				var (min, max) = c.Bounds();
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool miss = false;
				foreach (var (o, v, lo, hi) in new[] { (origin.x, d.x, min.x, max.x), (origin.y, d.y, min.y, max.y), (origin.z, d.z, min.z, max.z) })
				{
					if (v == 0)
					{
						miss |= o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (miss || near > far || near < 0 || near > best) continue;
				best = near;
				found = true;
				hitInfo = new RaycastHit { point = origin + d * near, transform = c.transform };
			}
			return found;
		}
	}
}
