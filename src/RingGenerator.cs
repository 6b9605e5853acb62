/*
 * Builds a level's ring set: BuildRing clears the outer ring's items, spawns four ring blocks
 * under it, activates the first ringCount and registers all five rings with LevelStatsScript,
 * while RemoveRings destroys the registered rings except the outer one.
 */
using UnityEngine;

public class RingGenerator : MonoBehaviour 
{
	public int ringCount;
	public Transform parent;
	public GameMasterScript gm;
	public GameObject[] ringBlocks;

	public void BuildRing()
	{
		GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>().lockedRings = new bool[4];

		parent.gameObject.GetComponent<RingAsembly>().RemoveKeys();
		parent.gameObject.GetComponent<RingAsembly>().RemovePegs();
		parent.gameObject.GetComponent<RingAsembly>().RemoveSliders();
		parent.gameObject.GetComponent<RingAsembly>().RemoveStarPath();
		// ringCount 3, for example, gives an orthographic size of 5.
		Camera.main.orthographicSize = 2 + ringCount;
		for(int i =0; i < 4; ++i)
		{
			GameObject go = Instantiate(ringBlocks[i],Vector3.zero,Quaternion.identity) as GameObject;
			go.GetComponent<RingAsembly>().ringIndex = i + 1;
			go.transform.parent = parent;

			if(i < ringCount)
			{
				go.GetComponent<RingAsembly>().SetRingActive();
			}
			GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>().AddRing(go,i);
		}

		// The outer ring becomes number ringCount + 1, so with 2 rings its items sit 3.5 units
		// out.
		parent.gameObject.GetComponent<RingAsembly>().ringIndex = ringCount + 1;
		parent.gameObject.GetComponent<DiskScript>().outerRing = true;
		GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>().AddRing(parent.gameObject,4);
	}

	public void RemoveRings()
	{
		foreach(GameObject go in GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>().rings)
		{
			// Empty slots are skipped, and the outer ring is kept because BuildRing uses it as the
			// parent of the others.
			if(go!=null && !go.GetComponent<DiskScript>().outerRing)
			{
				DestroyImmediate(go);
			}
		}
		GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>().rings = new GameObject[5];
	}
}
