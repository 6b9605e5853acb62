/*
 * Builds in code the objects the scripts expect: a game master, a camera tagged MainCamera, the
 * LevelMenu stats holder, four item templates, a ring generator with an outer ring and four ring
 * blocks, a wall with one segment template, and the intro text with its start button. Build first
 * empties the scene list, so each call starts from scratch and the static fields point at the new
 * objects; the clock and the coroutine list are not reset. The item templates are made before any
 * ring, because Ring hands each ring the templates current at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code what the editor's saved scene and prefabs hold. Art is a blank
/// placeholder.
/// </summary>
public static class Scene
{
	public static RingGenerator generator;
	public static WallAsembly wall;
	public static StartTextRunner intro;
	public static Button startButton;

	static GameObject key, peg, slider, starPath;

	public static void Build()
	{
		GameObject.scene.Clear();
		GameObject master = new GameObject("_GameMaster");
		master.AddComponent<KeyMasterScript>();
		GameMasterScript gm = master.AddComponent<GameMasterScript>();
		// Camera.main looks this object up by its MainCamera tag.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("LevelMenu").AddComponent<LevelStatsScript>();

		key = new GameObject("Key");
		key.AddComponent<ItemAsembly>();
		// The KeyScript and its renderer sit on a child, so a placed key's root is one level above
		// its KeyScript.
		Child(key, "KeySprite").AddComponent<KeyScript>().gameObject.AddComponent<SpriteRenderer>();
		peg = Item("Peg");
		Peg(peg);
		slider = Item("Slider");
		GameObject held = Child(slider, "Held");
		// The held object is both an obstruction and a peg with its own shadow, and myPeg points
		// at that peg.
		held.AddComponent<ObstructionScript>().myPeg = Peg(held);
		slider.AddComponent<SlidePlatformScript>().heldObject = held.GetComponent<ObstructionScript>();
		starPath = Item("StarPath");
		starPath.AddComponent<StarPathScript>();

		generator = new GameObject("RingGenerator").AddComponent<RingGenerator>();
		generator.ringCount = 3;
		generator.gm = gm;
		generator.parent = Ring("OuterRing").transform;
		generator.ringBlocks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Ring blocks start inactive: collider off, grey.
			GameObject block = generator.ringBlocks[i] = Ring("RingBlock" + (i + 1));
			block.GetComponent<CircleCollider2D>().enabled = false;
			block.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
		}

		GameObject segment = new GameObject("WallSegment");
		segment.AddComponent<ObstructionScript>();
		GameObject wallObject = new GameObject("Wall");
		wallObject.AddComponent<WallScript>();
		wallObject.AddComponent<LockScript>();
		wallObject.AddComponent<BoxCollider2D>();
		wall = wallObject.AddComponent<WallAsembly>();
		wall.walls = new[] { segment };

		GameObject startText = new GameObject("StartText");
		startText.AddComponent<Animator>();
		intro = startText.AddComponent<StartTextRunner>();
		// The escaped backslash leaves a backslash and an n in the string, not a line break.
		intro.theText = "Turn the rings.\\nFind the keys.";
		intro.textField = new GameObject("TextField").AddComponent<Text>();
		startButton = intro.theStartButton = new GameObject("StartButton").AddComponent<Button>();
		// Program and the tests step time until this turns true.
		startButton.interactable = false;
		intro.typeSound = startText.AddComponent<AudioSource>();
		// With pitch 1, Play keeps isPlaying true for 0.05 s.
		intro.typeSound.clipLength = 0.05f;
		gm.startText = intro;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Item(string name)
	{
		GameObject item = new GameObject(name);
		item.AddComponent<SpriteRenderer>();
		item.AddComponent<ItemAsembly>();
		return item;
	}

	static PegScript Peg(GameObject owner)
	{
		PegScript pegScript = owner.AddComponent<PegScript>();
		pegScript.shadow = Child(owner, "Shadow").transform;
		pegScript.shadow.localPosition = new Vector3(0.1f, -0.1f, 0.0f);
		return pegScript;
	}

	static GameObject Ring(string name)
	{
		GameObject ring = new GameObject(name);
		RingAsembly asembly = ring.AddComponent<RingAsembly>();
		asembly._KEYS = new[] { key };
		asembly._PEGS = new[] { peg };
		asembly._SLIDERS = new[] { slider };
		asembly._STARPATHS = new[] { starPath };
		ring.AddComponent<DiskScript>();
		ring.AddComponent<SpriteRenderer>();
		ring.AddComponent<CircleCollider2D>();
		return ring;
	}
}
