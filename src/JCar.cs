/*
 * The car under JControlledCar and JGhostCar. HandleMotor turns the front wheels by steer and
 * drives the wheels that wheelDrive names with motor times the engine torque and the current
 * gear's ratio, fading the torque out at the top of the rev range; the other wheels get none. Gear
 * 0 is reverse and the car starts in gear 1. MotorRPM comes from the driven wheels' rpm through the
 * gear ratio and never drops under idle; TotalDistance adds up the motion along the car's forward
 * axis. The subclasses declare Awake, Update and FixedUpdate, so the bookkeeping lives in
 * HandleMotor.
 */
using UnityEngine;

public class JCar : MonoBehaviour
{
	[System.Serializable]
	public class WheelData
	{
		public WheelCollider col;
		public bool front;
	}

	public WheelData[] wheels = new WheelData[0];
	public JWheelType wheelDrive = JWheelType.Back;
	public float[] gearRatios = { -12f, 12f, 8f, 5.5f, 4f, 3f };
	public float engineTorque = 100f;
	public float maxSteerAngle = 30f;
	public float idleRPM = 800f;
	public float peakRPM = 3000f;
	public float maxRPM = 3500f;
	/// <summary>
	/// The last steer and motor values given to HandleMotor, which JRecordRoute records.
	/// </summary>
	public float lastSteer;
	public float lastMotor;

	private int currentGear = 1;
	private float motorRPM;
	private float totalDistance;

	public int CurrentGear
	{
		get { return currentGear; }
	}

	public float MotorRPM
	{
		get { return motorRPM; }
	}

	public bool MotorRunning
	{
		get { return !rigidbody.isKinematic; }
	}

	/// <summary>
	/// In km/h.
	/// </summary>
	public float CurrentSpeed
	{
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}

	public float TotalDistance
	{
		get { return totalDistance; }
	}

	public void ShiftUp()
	{
		if (currentGear < gearRatios.Length - 1)
		{
			currentGear++;
		}
	}

	public void ShiftDown()
	{
		if (currentGear > 0)
		{
			currentGear--;
		}
	}

	bool IsDriven(WheelData wheel)
	{
		return wheelDrive == JWheelType.All || wheel.front == (wheelDrive == JWheelType.Front);
	}

	public void HandleMotor(float steer, float motor)
	{
		lastSteer = steer;
		lastMotor = motor;
		float wheelRPM = 0;
		int driven = 0;
		foreach (WheelData w in wheels)
		{
			if (IsDriven(w))
			{
				wheelRPM += w.col.rpm;
				driven++;
			}
		}
		float ratio = gearRatios[currentGear];
		motorRPM = Mathf.Max(idleRPM, Mathf.Abs(wheelRPM / Mathf.Max(driven, 1) * ratio));
		float torque = motor * engineTorque * ratio * Mathf.Clamp01((maxRPM - motorRPM) / (maxRPM - peakRPM));
		foreach (WheelData w in wheels)
		{
			w.col.motorTorque = IsDriven(w) ? torque : 0;
			if (w.front)
			{
				w.col.steerAngle = steer * maxSteerAngle;
			}
		}
		totalDistance += Vector3.Dot(rigidbody.velocity, transform.forward) * Time.deltaTime;
	}
}
