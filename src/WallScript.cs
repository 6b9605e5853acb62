using UnityEngine;

/// <summary>
/// A sliding wall: where it heads, the step it is on and the steps it may move between.
/// </summary>
public class WallScript : MonoBehaviour
{
	public Vector2 target;
	public int stepIndex;
	public int maxSteps;
	public int lowSteps;
}
