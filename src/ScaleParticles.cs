/*
 * Matches particle start size to the world scale's length each frame, editor included.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleParticles : MonoBehaviour
{
	#region Methods
	void Update ()
	{
		GetComponent<ParticleSystem> ().startSize = transform.lossyScale.magnitude;
	}
	#endregion
}
