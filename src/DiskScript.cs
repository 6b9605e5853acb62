using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A turning ring: the angles it turns between, the pegs that turn with it, and whether it is the
/// outer ring.
/// </summary>
public class DiskScript : MonoBehaviour
{
	public float startAngle;
	public float targetAngle;
	public List<PegScript> pegs;
	public bool outerRing;

	public void RemovePeg(PegScript peg)
	{
		pegs.Remove(peg);
	}
}
