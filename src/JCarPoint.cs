/*
 * One recorded physics step of a car: its pose and velocity, the steer and accel values it was
 * given, and its gear.
 */
using UnityEngine;

public class JCarPoint
{
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float steer;
	public float accel;
	public int gear;
}
