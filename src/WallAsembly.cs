/*
 * Configures a sliding wall from editor values: SetWallDimensions sizes its collider and puts its
 * WallScript at startTarget with step limits, SetLocked and SetColor set its lock state and tag,
 * and AddWall and RemoveWalls build or clear its row of pieces.
 */
using UnityEngine;
using System.Collections.Generic;

public class WallAsembly : MonoBehaviour 
{
	[HideInInspector]
	public int width;
	[HideInInspector]
	public int max;
	[HideInInspector]
	public int min;

	[HideInInspector]
	public int startTarget;

	[HideInInspector]
	public bool locked;
	[HideInInspector]
	public int color;
	
	public GameObject[] walls;
	[HideInInspector]
	public int selectedWall;

	public List<ObstructionScript> wallComponents;

	public void SetWallDimensions()
	{
		GetComponent<BoxCollider2D>().size = new Vector2(width,1.0f);
		WallScript wScript = GetComponent<WallScript>();

		wScript.target = new Vector2(startTarget,0.0f);
		wScript.stepIndex = startTarget;
		wScript.transform.position = new Vector2(startTarget,0.0f);
		wScript.maxSteps = max;
		wScript.lowSteps = min;
	}

	public void SetNewStart()
	{
		transform.position = new Vector2(startTarget,0.0f);
	}

	public void SetLocked()
	{
		GetComponent<LockScript>().locked = locked;
	}

	public void SetColor()
	{
		// Colors 0 to 3 map to the tags below; any other value leaves the tag unchanged.
		switch(color)
		{
		case 0:
			gameObject.tag = "GreenLock";
			break;
		case 1:
			gameObject.tag = "BlueLock";
			break;
		case 2:
			gameObject.tag = "RedLock";
			break;
		case 3:
			gameObject.tag = "free";
			break;
		}
	}

	public void AddWall()
	{
		GameObject go = Instantiate(walls[selectedWall],new Vector3(-(width/2) + wallComponents.Count,0.0f,0.0f),transform.rotation) as GameObject;
		go.transform.parent = gameObject.transform;
		// Pieces fill the width left to right, one unit apart; width 4 gives width/2 = 2, so the
		// first four land at -1.5, -0.5, 0.5 and 1.5.
		go.transform.localPosition = new Vector3(-(width/2) + 0.5f + wallComponents.Count,0.0f,0.0f);
		wallComponents.Add(go.GetComponent<ObstructionScript>());
	}

	public void RemoveWalls()
	{
		foreach(ObstructionScript ob in wallComponents)
		{
			DestroyImmediate(ob.gameObject);
		}
		wallComponents = new List<ObstructionScript>();
	}
}
