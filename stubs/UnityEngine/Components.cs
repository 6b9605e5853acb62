// Stand-in for the Unity engine, which is not on these machines: components, input and UI.
// Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}

	public class SpriteRenderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Color color = new Color(1, 1, 1);
	}

	public class CircleCollider2D : Behaviour
	{
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
		public static Camera main => GameObject.scene.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		// The clip is a silent placeholder of this many seconds.
		public float clipLength;
		float end;
		public bool isPlaying => MonoBehaviour.time < end;
		public void Play() => end = MonoBehaviour.time + clipLength / pitch;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Input
	{
		// The mouse buttons that the host holds.
		public static readonly bool[] held = new bool[3];
		public static bool GetMouseButton(int button) => held[button];
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// The host's click reaches the listeners only while the button is interactable.
		public void Click()
		{
			if (interactable)
				onClick.Invoke();
		}

		public class ButtonClickedEvent
		{
			event Action listeners;
			public void AddListener(Action call) => listeners += call;
			public void Invoke() => listeners?.Invoke();
		}
	}
}
