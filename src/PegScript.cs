using UnityEngine;

/// <summary>
/// A peg whose shadow keeps its world offset and rotation when the peg is turned and moved.
/// </summary>
public class PegScript : MonoBehaviour
{
	public Transform shadow;

	Vector3 shadowOffset;
	Quaternion shadowRotation;

	public void SaveShadow()
	{
		shadowOffset = shadow.position - transform.position;
		shadowRotation = shadow.rotation;
	}

	public void SetShadow()
	{
		shadow.position = transform.position + shadowOffset;
		shadow.rotation = shadowRotation;
	}
}
