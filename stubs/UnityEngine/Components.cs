// Stand-in for the Unity engine's components (Renderer, Material, Shader, Collider, BoxCollider, Rigidbody,
// AudioSource, AudioClip, Animation, ParticleSystem, Camera) and its Physics: no rendering, no sound, state only.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Returns a new shader for any name, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Vector2 mainTextureOffset;
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public bool enabled = true;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }

		internal override Component Clone(GameObject to)
		{
			Renderer r = (Renderer)base.Clone(to);
			r.ownMaterial = null;
			return r;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// A box along the world's axes: centre and size are scaled by the object's world scale, rotation is left out.
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Min { get { return Corner(-0.5f); } }
		internal Vector3 Max { get { return Corner(0.5f); } }

		Vector3 Corner(float half)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 s = Vector3.Scale(size, scale);
			s = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z));
			return transform.position + Vector3.Scale(center, scale) + s * half;
		}
	}

	public class Collision
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1;
		// Every clip played with PlayOneShot, in order.
		public List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		/// <summary>
		/// volumeScale is ignored here and the clip is only recorded, while Unity applies it to the
		/// volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }

		internal override Component Clone(GameObject to)
		{
			AudioSource a = (AudioSource)base.Clone(to);
			a.oneShots = new List<AudioClip>();
			return a;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		string playing;
		// The clips queued with CrossFadeQueued since the last Stop, in order.
		public List<string> queued = new List<string>();

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, length = clip.length }); }
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public int GetClipCount() { return states.Count; }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play() { return states.Count > 0 && Play(states[0].name); }
		/// <summary>
		/// Accepts any name and returns true even without such a clip, and the animation never ends
		/// by itself, unlike Unity, which returns false for a missing clip and stops a non-looping
		/// clip after its length.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		/// <summary>
		/// Does nothing in this stub; Unity rewinds the playing animations.
		/// </summary>
		public void Rewind() { }
		public void Stop() { playing = null; queued.Clear(); }

		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			queued.Add(animation);
			return this[animation];
		}

		internal override Component Clone(GameObject to)
		{
			Animation a = (Animation)base.Clone(to);
			a.states = states.Select(s => new AnimationState { name = s.name, length = s.length, wrapMode = s.wrapMode }).ToList();
			a.queued = new List<string>();
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public int particleCount;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Emit(int count) { particleCount += count; }
	}

	// Orthographic, looking straight down: the screen point (x, y) lies over the world point (x, z),
	// shifted by the camera's own x and z.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		/// <summary>
		/// The first enabled camera on an active object, in creation order, unlike Unity, which
		/// looks for the camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return PlayerLoop.objects.SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(position.x + p.x, p.y, position.y + p.z), new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(position.x - p.x, position.z - p.z, p.y - position.y);
		}
	}

	public static class Physics
	{
		internal static IEnumerable<BoxCollider> Colliders()
		{
			return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		// The nearest box the ray meets within the distance, triggers included.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Colliders())
			{
				float near = 0, far = distance;
				Vector3 min = box.Min, max = box.Max;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (System.Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near, point = ray.GetPoint(near) };
			}
			return hitInfo.collider != null;
		}
	}
}
