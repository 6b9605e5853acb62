using UnityEngine;

/// <summary>
/// A slider on a ring, holding an object or nothing.
/// </summary>
public class SlidePlatformScript : MonoBehaviour
{
	public ObstructionScript heldObject;
	public DiskScript myRing;
}
