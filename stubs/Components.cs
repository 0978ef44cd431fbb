// Stand-in for UnityEngine's built-in components and assets: cameras, lights, renderers, plain
// sphere physics, legacy Animation, Animator, audio, particles, and blank textures, clips and
// materials. No rendering, no real solver and no sound: each keeps the state the scripts read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>
		/// Every texture is 64 by 64 here; Unity's size comes from the image.
		/// </summary>
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }
	public class Sprite : Object { }
	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}
	public class AudioClip : Object
	{
		/// <summary>Stand-in: the clip's length in seconds.</summary>
		public float length = 1;
	}
	public class AnimationClip : Object { }

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
		/// <summary>
		/// The screen position is ignored: the ray always starts at the camera and runs along its
		/// forward axis, where Unity's passes through the given point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = transform.position, direction = transform.forward }; }
		public Ray ViewportPointToRay(Vector3 position) { return ScreenPointToRay(position); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		public Material material { get { return shared ? shared : shared = new Material { name = name + " material" }; } set { shared = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class GUITexture : Behaviour { }
	public class GUIText : Behaviour { }

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		/// <summary>Stand-in: every collider is a sphere of this radius at its object's position.</summary>
		public float radius = 0.5f;
	}
	public class CharacterController : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 position) { transform.position = position; }
		/// <summary>
		/// Adds force times 0.02 to the velocity, as for a mass of 1 over one fixed step; Unity
		/// divides by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force * 0.02f; }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 d = position - (explosionPosition - Vector3.up * upwardsModifier);
			float falloff = 1 - Vector3.Distance(position, explosionPosition) / explosionRadius;
			if (falloff > 0) AddForce(d.normalized * explosionForce * falloff);
		}
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -5)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				if ((1 << c.gameObject.layer & layerMask) == 0) continue;
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - c.radius * c.radius, disc = b * b - cc;
				if (cc <= 0 || disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				hitInfo.collider = c;
				hitInfo.point = origin + d * t;
				hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		/// <summary>Moves every Rigidbody by its velocity, then sends enter and exit for pairs of colliders that start or stop touching.</summary>
		internal static void Step()
		{
			foreach (Rigidbody r in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()).ToList())
				r.position += r.velocity * 0.02f;
			List<Collider> all = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && Vector3.Distance(all[i].transform.position, all[j].transform.position) <= all[i].radius + all[j].radius)
						now.Add((all[i], all[j]));
			foreach (var p in now.Except(touching)) Contact(p.Item1, p.Item2, "Enter");
			foreach (var p in touching.Except(now).ToList()) if (p.Item1 && p.Item2) Contact(p.Item1, p.Item2, "Exit");
			touching = now;
		}

		static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Engine.Send(a.gameObject, "OnTrigger" + phase, b);
				Engine.Send(b.gameObject, "OnTrigger" + phase, a);
				return;
			}
			Vector3 va = a.GetComponent<Rigidbody>() ? a.GetComponent<Rigidbody>().velocity : new Vector3();
			Vector3 vb = b.GetComponent<Rigidbody>() ? b.GetComponent<Rigidbody>().velocity : new Vector3();
			Engine.Send(a.gameObject, "OnCollision" + phase, new Collision { gameObject = b.gameObject, relativeVelocity = va - vb });
			Engine.Send(b.gameObject, "OnCollision" + phase, new Collision { gameObject = a.gameObject, relativeVelocity = vb - va });
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public int layer;
		public WrapMode wrapMode;
		/// <summary>Stand-in: the clip's length in seconds.</summary>
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Dictionary<string, float> playing = new Dictionary<string, float>();
		string queued;

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState(); } }
		public bool isPlaying { get { return playing.Keys.Any(IsPlaying); } }

		public bool IsPlaying(string name)
		{
			if (name == null || !playing.TryGetValue(name, out float started)) return false;
			AnimationState s = this[name];
			return s.wrapMode == WrapMode.Loop || (Time.time - started) * s.speed < s.length;
		}
		/// <summary>Plays the clip, stopping the others of its layer; a clip already playing goes on.</summary>
		public bool Play(string animation)
		{
			foreach (string other in playing.Keys.ToList()) if (other != animation && this[other].layer == this[animation].layer) playing.Remove(other);
			if (!IsPlaying(animation)) playing[animation] = Time.time;
			queued = null;
			return true;
		}
		public void PlayQueued(string animation) { if (isPlaying) queued = animation; else Play(animation); }
		/// <summary>
		/// fadeLength is ignored and the clip switches at once; Unity blends over that time.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop(string name) { playing.Remove(name); }
		void Update() { if (queued != null && !isPlaying) Play(queued); }
	}

	public class Animator : Behaviour
	{
		internal string state;
		public void Play(string stateName) { state = stateName; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		float until = -1;
		public bool isPlaying { get { return Time.time < until; } }
		public void Play() { if (clip) until = Time.time + clip.length; }
		public void Pause() { until = -1; }
		/// <summary>
		/// volumeScale is ignored here; Unity scales the shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { if (clip) until = Math.Max(until, Time.time + clip.length); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject o = new GameObject("One shot audio");
			o.transform.position = position;
			AudioSource source = o.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Object.Destroy(o, clip ? clip.length : 0);
		}
	}

	public struct Particle
	{
		public Vector3 position;
		public float energy;
	}

	public class ParticleEmitter : Component
	{
		List<Particle> list = new List<Particle>();
		public float maxEnergy = 1;
		public int particleCount { get { return list.Count; } }
		public Particle[] particles { get { return list.ToArray(); } set { list = value.Where(p => p.energy > 0).ToList(); } }
		/// <summary>
		/// Only position and energy are kept; velocity, size and color are dropped, while Unity's
		/// emitter uses them for the particle.
		/// </summary>
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { list.Add(new Particle { position = pos, energy = energy }); }
	}
}
