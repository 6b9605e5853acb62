using UnityEngine;

/// <summary>
/// A key, on the ring it was placed on.
/// </summary>
public class KeyScript : MonoBehaviour
{
	public int ringIndex;
}
