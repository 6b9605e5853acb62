using UnityEngine;

/// <summary>
/// What blocks a key's way: a wall segment, or the object a slider holds with its peg.
/// </summary>
public class ObstructionScript : MonoBehaviour
{
	public PegScript myPeg;
}
