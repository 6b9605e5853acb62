using UnityEngine;

/// <summary>
/// The game master's keeper of keys, found by each ring.
/// </summary>
public class KeyMasterScript : MonoBehaviour
{
}
