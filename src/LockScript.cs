using UnityEngine;

/// <summary>
/// Whether a wall is locked.
/// </summary>
public class LockScript : MonoBehaviour
{
	public bool locked;
}
