/*
 * Marks the level's finish on Destination; Target is the point that JShowDirection points at.
 */
using UnityEngine;

public class JFinish : MonoBehaviour
{
	public Vector3 Target()
	{
		return transform.position;
	}
}
