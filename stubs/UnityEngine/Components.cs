// Stand-in for the Unity engine's built-in components and assets (rendering, animation, audio, camera, GUI elements), written for the Krog game; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D() { }
	}
	/// <summary>
	/// Any name gives a new shader in this stub, while Unity's Shader.Find returns null for a
	/// shader it cannot find.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Shader shader;
		internal readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { color = source.color; mainTextureOffset = source.mainTextureOffset; shader = source.shader; name = source.name; }
		public void SetTextureOffset(string property, Vector2 offset) { if (property == "_MainTex") mainTextureOffset = offset; else offsets[property] = offset; }
	}
	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh mesh; }
	public class Font : Object { public Material material = new Material(); }
	public class AudioClip : Object { public float length = 1; }
	public class AnimationClip : Object { public float length = 1; }

	public class Renderer : Component
	{
		bool isEnabled = true;
		Material[] mats = { new Material() };
		public bool enabled { get => isEnabled; set => isEnabled = value; }
		/// <summary>
		/// Both properties give one shared object here; in Unity, reading material first copies it
		/// for this renderer alone.
		/// </summary>
		public Material material { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material sharedMaterial { get => material; set => material = value; }
		internal override Object CloneShallow()
		{
			var r = (Renderer)base.CloneShallow();
			r.mats = mats.Select(m => m == null ? null : new Material(m)).ToArray();
			return r;
		}
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public Color startColor, endColor;
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) { if (index >= positions.Length) SetVertexCount(index + 1); positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}
	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
	}
	public class Light : Behaviour { public float intensity = 1; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => (Camera)Engine.LiveObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public Ray ScreenPointToRay(Vector3 screen)
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), w = h * Screen.width / Screen.height;
			var local = new Vector3((screen.x / Screen.width * 2 - 1) * w, (screen.y / Screen.height * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			var local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), w = h * Screen.width / Screen.height;
			return new Vector3((local.x / local.z / w + 1) / 2 * Screen.width, (local.y / local.z / h + 1) / 2 * Screen.height, local.z);
		}
	}

	public class AudioListener : Behaviour { public static float volume = 1; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		public readonly List<AudioClip> played = new List<AudioClip>();
		bool playing;
		float endsAt;
		public bool isPlaying => playing && (loop || Time.time < endsAt);
		public void Play() { playing = true; endsAt = Time.time + (clip == null ? 0 : clip.length); played.Add(clip); }
		public void Stop() => playing = false;
		public void PlayOneShot(AudioClip c) => played.Add(c);
		public void PlayOneShot(AudioClip c, float volumeScale) => played.Add(c);
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public class AnimationState
	{
		public string name;
		public float time, speed = 1, weight = 1, length = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float normalizedTime { get => length == 0 ? 0 : time / length; }
	}
	public class Animation : Behaviour, IEnumerable
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal List<string> queue = new List<string>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		// A played state is kept enabled until its time passes its length.
		public AnimationState this[string name]
		{
			get
			{
				// Any name makes a new state with its length from Host.ClipLength, where Unity
				// gives null for a name with no clip on the component.
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name, length = Host.ClipLength(name) };
				return s;
			}
		}
		public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
		public bool isPlaying => states.Values.Any(s => s.enabled);
		public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.enabled;
		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
		/// <summary>
		/// The mode is ignored, every other state stops and a name without a clip still gives true;
		/// Unity stops only the same layer under StopSameLayer and returns false for a missing
		/// clip.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			foreach (var s in states.Values) if (s.name != name) s.enabled = false;
			var st = this[name];
			if (!st.enabled) st.time = 0;
			st.enabled = true; st.weight = 1;
			queue.Clear();
			return true;
		}
		/// <summary>
		/// Switches at once in this stub, while Unity fades in over its default 0.3 seconds.
		/// </summary>
		public void CrossFade(string name) => Play(name);
		public void Blend(string name) => Blend(name, 1, 0.3f);
		/// <summary>
		/// The weight jumps straight to targetWeight here; Unity moves it there over fadeLength
		/// seconds.
		/// </summary>
		public void Blend(string name, float targetWeight, float fadeLength) { var st = this[name]; if (!st.enabled) st.time = 0; st.enabled = true; st.weight = targetWeight; }
		public AnimationState PlayQueued(string name) => PlayQueued(name, QueueMode.CompleteOthers);
		public AnimationState PlayQueued(string name, QueueMode mode)
		{
			if (mode == QueueMode.PlayNow || !isPlaying) { Play(name); return this[name]; }
			queue.Add(name);
			return this[name];
		}
		public void Stop() { foreach (var s in states.Values) { s.enabled = false; s.time = 0; } queue.Clear(); }
		public void Rewind() { foreach (var s in states.Values) s.time = 0; }

		internal void Advance(float dt)
		{
			foreach (var s in states.Values.Where(s => s.enabled).ToList())
			{
				s.time += dt * s.speed;
				var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length && mode != WrapMode.Loop && mode != WrapMode.PingPong && mode != WrapMode.ClampForever) s.enabled = false;
			}
			if (!isPlaying && queue.Count > 0) { var next = queue[0]; queue.RemoveAt(0); var q = queue.ToList(); Play(next); queue.AddRange(q); }
		}
		internal override Object CloneShallow()
		{
			var a = (Animation)base.CloneShallow();
			a.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Value.name, length = p.Value.length, speed = p.Value.speed, wrapMode = p.Value.wrapMode });
			a.queue = new List<string>();
			return a;
		}
	}

	public class GUIElement : Behaviour
	{
		// Screen rectangle: the transform's viewport position plus the pixel inset.
		internal virtual Rect ScreenRect => new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
		public bool HitTest(Vector3 screenPosition) => ScreenRect.Contains(screenPosition);
	}
	public class GUIText : GUIElement
	{
		public string text = "";
		public Vector2 pixelOffset;
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		internal override Rect ScreenRect => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}
}
