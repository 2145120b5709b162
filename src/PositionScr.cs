using UnityEngine;

/// <summary>
/// An object's home and target positions, set in the scene, in its parent's space.
/// </summary>
public class PositionScr : MonoBehaviour
{
	public Vector3 initialPosition;
	public Vector3 targetPosition;
}
