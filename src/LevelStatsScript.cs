using UnityEngine;

/// <summary>
/// The level's rings, four blocks and the outer ring, and which of the four are locked.
/// </summary>
public class LevelStatsScript : MonoBehaviour
{
	public GameObject[] rings = new GameObject[5];
	public bool[] lockedRings = new bool[4];

	public void AddRing(GameObject ring, int slot)
	{
		rings[slot] = ring;
	}
}
