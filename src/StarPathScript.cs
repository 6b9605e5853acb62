using UnityEngine;

/// <summary>
/// A star path placed on a ring.
/// </summary>
public class StarPathScript : MonoBehaviour
{
}
