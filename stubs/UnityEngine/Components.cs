// Stand-in for the Unity engine: colliders, sprites, sound, the animator and the camera. Nothing is drawn or heard;
// each keeps what it was told, for the host to show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		// The world box around the turned corners, flat at z 0 as 2D physics sees it.
		public override Bounds bounds
		{
			get
			{
				var b = new Bounds(Corner(-1, -1), Vector3.zero);
				b.Encapsulate(Corner(1, -1));
				b.Encapsulate(Corner(-1, 1));
				b.Encapsulate(Corner(1, 1));
				return b;
			}
		}

		Vector3 Corner(float sx, float sy)
		{
			Vector3 c = transform.TransformPoint(new Vector3(offset.x + sx * size.x / 2, offset.y + sy * size.y / 2));
			return new Vector3(c.x, c.y, 0);
		}

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 p = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return enabled && Math.Abs(p.x - offset.x) <= size.x / 2 && Math.Abs(p.y - offset.y) <= size.y / 2;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Reads the size from a PNG header; the pixels are not kept.
		internal static Texture2D FromPng(byte[] data)
		{
			Func<int, int> at = i => data[i] << 24 | data[i + 1] << 16 | data[i + 2] << 8 | data[i + 3];
			return data.Length >= 24 ? new Texture2D(at(16), at(20)) : null;
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
		{
			return new Sprite { name = texture.name };
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		// The length of a PCM WAV file: its data size over its byte rate.
		internal static AudioClip FromWav(byte[] data)
		{
			return new AudioClip { length = data.Length < 44 ? 0 : BitConverter.ToInt32(data, 40) / (float)BitConverter.ToInt32(data, 28) };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		[NonSerialized] bool playing;
		[NonSerialized] float startedAt;

		public bool isPlaying { get { return playing && (loop || Time.time < startedAt + clip.length); } }

		public void Play()
		{
			playing = clip && isActiveAndEnabled;
			startedAt = Time.time;
			if (playing)
				Player.output.Add("sound " + clip.name + (loop ? " (loop)" : "") + " on " + name);
		}

		public void Stop() { playing = false; }
	}

	// Keeps what it was last told; there are no animation clips to run.
	public class Animator : Behaviour
	{
		public string lastPlayed, lastTrigger;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName) { lastPlayed = stateName; }
		public void SetTrigger(string trigger)
		{
			lastTrigger = trigger;
			Player.output.Add("trigger " + trigger + " on " + name);
		}
		public void SetBool(string parameter, bool value) { bools[parameter] = value; }
		public bool GetBool(string parameter) { return bools.TryGetValue(parameter, out bool value) && value; }

		public override string ToString()
		{
			return string.Join(" ", new[] { lastPlayed, lastTrigger == null ? null : "trigger " + lastTrigger }
				.Concat(bools.Select(b => b.Key + "=" + b.Value)).Where(s => s != null));
		}
	}

	// Orthographic, looking at the world from its position; the screen is Screen.width by Screen.height pixels.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f) / pixelsPerUnit;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return (p - transform.position) * pixelsPerUnit + new Vector3(Screen.width / 2f, Screen.height / 2f);
		}
	}

	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.Rendering
{
	public class SortingGroup : Behaviour
	{
		public int sortingOrder;
	}
}
