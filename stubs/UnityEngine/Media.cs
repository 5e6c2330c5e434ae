// Stand-in for the Unity 4 engine, not Unity's code: sound, lights, cameras and the GUI. Nothing is
// drawn or played; what a player would see and hear goes to Engine's log and GUI list.
using System;

namespace UnityEngine
{
	/// <summary>A named blank placeholder.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>A named blank placeholder.</summary>
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>A named blank placeholder.</summary>
	public class GUISkin : Object
	{
	}

	public class AudioSource : Behaviour
	{
		float loudness = 1;
		public float pitch = 1;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public float volume { get { return loudness; } set { loudness = Mathf.Clamp01(value); } }

		public void Play()
		{
			isPlaying = true;
			Sound(clip, "");
		}

		/// <summary>Starts after the delay, in samples.</summary>
		public void Play(ulong delay)
		{
			isPlaying = true;
			Sound(clip, " after " + delay + " samples");
		}

		public void PlayOneShot(AudioClip shot) { Sound(shot, ""); }

		public void Stop() { isPlaying = false; }

		void Sound(AudioClip sound, string when)
		{
			Engine.Log("sound " + (sound ? sound.name : "none") + " on " + name + when);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public void Play() { Engine.Log("particles on " + name); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled, active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera && camera.enabled) return camera;
				}
				return null;
			}
		}

		/// <summary>By perspective from the camera's pose, field of view and the screen's aspect; z is the depth.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float across = (point.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float up = (point.y / Screen.height * 2 - 1) * tan;
			return transform.position + transform.rotation * new Vector3(across * point.z, up * point.z, point.z);
		}
	}

	/// <summary>Each Button or DrawTexture adds an item to the frame's list: its text or texture, the skin and, below 1, the alpha.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);

		/// <summary>Nothing clicks, so false.</summary>
		public static bool Button(Rect position, string text)
		{
			Item(text);
			return false;
		}

		public static void DrawTexture(Rect position, Texture image) { Item(image ? image.name : "none"); }

		static void Item(string what)
		{
			Engine.gui.Add(what + " [" + (skin ? skin.name : "none") + "]" + (color.a < 1 ? " alpha " + color.a.ToString("0.##") : ""));
		}
	}

	public enum EventType { Repaint }

	/// <summary>The GUI event that OnGUI is called for. The stand-in calls OnGUI once a frame, as the repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}
}
