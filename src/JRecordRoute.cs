/*
 * Records one JCarPoint of its car each physics step. GetPos is the newest point's index, IsValid
 * tells whether an index has been recorded, and GetHistory gives the point, for JSpawnGhosts and
 * JGhostCar to replay.
 */
using System.Collections.Generic;
using UnityEngine;

public class JRecordRoute : MonoBehaviour
{
	public JCar car;
	private List<JCarPoint> history = new List<JCarPoint>();

	void FixedUpdate()
	{
		JCarPoint point = new JCarPoint();
		point.pos = car.transform.position;
		point.rot = car.transform.rotation;
		point.vel = car.rigidbody.velocity;
		point.steer = car.lastSteer;
		point.accel = car.lastMotor;
		point.gear = car.CurrentGear;
		history.Add(point);
	}

	public int GetPos()
	{
		return history.Count - 1;
	}

	public bool IsValid(int pos)
	{
		return pos >= 0 && pos < history.Count;
	}

	public JCarPoint GetHistory(int pos)
	{
		return history[pos];
	}
}
