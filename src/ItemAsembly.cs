using UnityEngine;

/// <summary>
/// Where an item was placed: its ring, its spawn step and its angle offset in degrees.
/// </summary>
public class ItemAsembly : MonoBehaviour
{
	public RingAsembly rAsem;
	public int spawnRot;
	public int offset;
}
