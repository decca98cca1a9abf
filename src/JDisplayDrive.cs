/*
 * Turns the drive-type dial toward 0, 1 or 2 steps of factor degrees for Front, All or Back,
 * closing 20% of the gap each frame; for example, Back aims at 102 degrees and reads 20.4, then
 * 36.7.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour
{
	public JCar car;
	private float reading;
	public float factor = 51;

	public JDisplayDrive()
	{
	}

	// Use this for initialization
	void Start()
	{
	}

	void Update()
	{
		int drive = 0;
		switch (car.wheelDrive)
		{
		case JWheelType.Front:
			drive = 0;
			break;
		case JWheelType.Back:
			drive = 2;
			break;
		case JWheelType.All:
			drive = 1;
			break;
		}

		reading = 0.8f * reading + 0.2f * drive * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
