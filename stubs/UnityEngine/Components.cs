// Stand-ins for Unity's built-in components and assets that only keep what is set on them
// (AudioSource prints the clip it plays and each change of its volume, which Unity keeps within 0..1):
// Animator, AudioSource, Camera (a fixed orthographic view), Renderer, SpriteRenderer,
// TrailRenderer, ParticleSystem, BoxCollider, MeshFilter, Mesh, Material, StateMachineBehaviour.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		float mVolume = 1f;
		public float volume
		{
			get => mVolume;
			set { float v = Mathf.Clamp01(value); if (Text(v) != Text(mVolume)) Console.WriteLine("[audio] source " + clip?.name + " volume " + Text(v)); mVolume = v; }
		}
		public void Play() { if (clip != null) Console.WriteLine("[audio] source play " + clip.name + " (volume " + Text(volume) + ")"); }
		static string Text(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
	}

	// The view is 10 units high, 16:9 wide, centred on the camera's position.
	public class Camera : Behaviour
	{
		const float orthographicSize = 5f, aspect = 16f / 9f;

		public static Camera main =>
			Object.FindObjectsOfType<Camera>().Where(c => c.enabled).OrderBy(c => c.tag == "MainCamera" ? 0 : 1).FirstOrDefault();

		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color value) => colors[name] = value;
	}

	// Bounds: a unit square at the object's position, scaled like it.
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Material material { get; set; } = new Material();
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public Color startColor { get; set; } = Color.white;
	}

	public class BoxCollider : Component
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class Mesh : Object
	{
		public Color[] colors { get; set; } = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
	}

	public class StateMachineBehaviour : Object { }
}
