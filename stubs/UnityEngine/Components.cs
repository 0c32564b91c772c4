// Stand-in for the game engine's scripting API (UnityEngine): animation, effects, sound, cameras, canvases,
// renderers and colliders. Nothing is drawn, played or simulated: they hold their plain values. Art and sound are
// blank, so a blank clip lasts no time: what is played is over at once. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		public void Play(string stateName) { }
		public void StopPlayback() { }
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		// blank clips: whatever state plays has already reached its end; an inactive animator plays nothing (time 0)
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(isActiveAndEnabled ? 1f : 0f); }
	}

	public struct AnimatorStateInfo
	{
		readonly float m_NormalizedTime;
		internal AnimatorStateInfo(float normalizedTime) { m_NormalizedTime = normalizedTime; }
		public float normalizedTime { get { return m_NormalizedTime; } }
	}

	// The legacy animation component: it plays the clips it holds; a blank one holds none.
	public class Animation : Behaviour, IEnumerable
	{
		internal readonly List<AnimationState> m_States = new List<AnimationState>();
		/// <summary>
		/// Always false, even right after Play; Unity reports true while a clip is playing.
		/// </summary>
		public bool isPlaying { get { return false; } }
		public bool IsPlaying(string name) { return false; }
		public bool Play() { return m_States.Count > 0; }
		public bool Play(string animation) { return m_States.Exists(s => s.name == animation); }
		public void Stop() { }
		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
	}

	public sealed class AnimationState : Object
	{
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float length { get { return 0f; } }
	}

	public class ParticleSystem : Component
	{
		bool m_Playing;
		float m_Started;
		public bool playOnAwake { get; set; } = true;
		/// <summary>
		/// Fixed at 0 here, unlike Unity's configured duration, so isPlaying is false even straight
		/// after Play.
		/// </summary>
		public float duration { get { return 0f; } }
		public bool isPlaying { get { return m_Playing && Time.time - m_Started < duration; } }
		public bool isStopped { get { return !isPlaying; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_Playing = true; m_Started = Time.time; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; }
		public void Clear(bool withChildren) { }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		/// <summary>
		/// A zero-size box at the transform's position; Unity's bounds enclose the rendered
		/// geometry in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class ParticleSystemRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class AudioClip : Object
	{
		internal AudioClip() { }
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_Started;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return m_Playing && clip != null && (loop || Time.time - m_Started < clip.length); } }
		public void Play() { m_Playing = true; m_Started = Time.time; }
		public void Stop() { m_Playing = false; }
		/// <summary>
		/// Plays nothing; Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	// An orthographic camera at its position; screen points map onto the world by its size and the screen's.
	public class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public int cullingMask { get; set; } = -1;
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		// The scene's main camera; every scene has one, so where the scene is not written a blank one is made.
		public static Camera main
		{
			get
			{
				// Unity returns null when no enabled camera is tagged MainCamera; this stub never
				// returns null.
				foreach (Object o in FindAll(typeof(Camera)))
					if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera")) return (Camera)o;
				var go = new GameObject("Main Camera") { tag = "MainCamera", m_IsPlaceholder = true };
				go.transform.position = new Vector3(0f, 0f, -10f);
				return go.AddComponent<Camera>();
			}
		}

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
		/// <summary>
		/// Ignores the camera's rotation and its orthographic flag, both of which Unity's
		/// conversion takes into account.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * u, c.y + (position.y - Screen.height / 2f) * u, c.z + position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3((position.x - c.x) / u + Screen.width / 2f, (position.y - c.y) / u + Screen.height / 2f, position.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), Vector3.forward); }
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public bool overrideSorting { get; set; }
		public int cachedSortingLayerValue { get { return 0; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get { return null; } }
	}

	// No physics is simulated: a ray hits nothing.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
	}

	public struct LayerMask
	{
		static readonly string[] s_Builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// Only the built-in layer names are known, so a project's own layers give -1 here, while
		/// Unity returns their index.
		/// </summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(s_Builtin, layerName) is int i && i >= 0 && layerName != "" ? i : -1; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public TextAnchor anchor { get; set; }
		public float characterSize { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public bool richText { get; set; } = true;
	}
}
