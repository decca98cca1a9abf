/*
 * Sets the speed needle to CurrentSpeed times 1.2 degrees and rolls the odometer dials from
 * TotalDistance, lowest digit first; a negative distance wraps by adding 100000000.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour
{
	public JCar car;
	public Transform[] dials;
	public float factor = 1.2f;

	public JDisplaySpeed()
	{
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed * factor, 0);
		int val = (int)car.TotalDistance;
		if (val < 0)
		{
			val = 100000000 + val;
		}
		int frac = val % 100;
		val /= 100;
		for (int i = 0; i < dials.Length; i++)
		{
			int digit = val % 10;
			float angle = (digit + frac * 0.01f) * 360 / 10;
			// A dial carries the fraction onward only while the dial below it shows 9: 1995 turns
			// the first dial to 9.95 digits and the next to 1.95.
			if (digit < 9)
			{
				frac = 0;
			}
			val /= 10;
			dials[i].localRotation = Quaternion.Euler(0 - angle, 0, 0);
		}
	}
}
