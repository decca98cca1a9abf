/*
 * Eases the gear-mode dial toward 0 degrees in automatic mode and toward factor, 35 degrees, in
 * manual, moving a fifth of the remaining gap each frame.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour
{
	public JControlledCar car;
	private float reading;
	public float factor = 35;

	public JDisplayGearMode()
	{
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		reading = 0.8f * reading + 0.2f * (car.automatic ? 0 : 1) * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
