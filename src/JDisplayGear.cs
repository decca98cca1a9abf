/*
 * Eases the gear dial about its x axis toward CurrentGear times -36 degrees, closing a fifth of
 * the gap each frame; gear 3 aims at -108.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour
{
	public JCar car;
	private float reading;
	public float factor = -36;

	public JDisplayGear()
	{
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
