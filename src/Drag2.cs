/*
 * Holds truckblast, which an obstacle hit sets and JControlledCar turns into the truck breaking
 * apart. Awake clears it, so every level starts with a whole truck, also one retried after a blast.
 */
using UnityEngine;

public class Drag2 : MonoBehaviour
{
	public static bool truckblast;

	void Awake()
	{
		truckblast = false;
	}
}
