/*
 * Eases the rev needle toward MotorRPM times 0.0372 degrees, about 100 degrees at 2700 rpm, and
 * back toward 0 while the motor is not running.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour
{
	public JCar car;
	private float reading;
	public float factor = 0.0372f;

	public JDisplayRPM()
	{
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		reading = 0.8f * reading + 0.2f * (car.MotorRunning ? car.MotorRPM * factor : 0);
		transform.localRotation = Quaternion.Euler(0, reading, 0);
	}
}
