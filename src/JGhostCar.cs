/*
 * Replays a JRecordRoute segment at one recorded point per physics step. Activate places the car
 * at the start point and activates it, or destroys the car if that point is invalid. FixedUpdate
 * copies the pose and velocity, feeds steer and accel to HandleMotor, and destroys the car once it
 * passes endPos, which is inclusive.
 */
using UnityEngine;

public class JGhostCar : JCar
{
	public JRecordRoute playback;
	public int playbackPos;
	public int endPos;

	public void Activate(int startStamp, int endStamp)
	{
		playbackPos = startStamp;
		endPos = endStamp;

		if (playback.IsValid(playbackPos))
		{
			JCarPoint pos = playback.GetHistory(playbackPos);
			transform.localPosition = pos.pos;
			transform.localRotation = pos.rot;
			gameObject.SetActiveRecursively(true);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void FixedUpdate()
	{
		if (playback == null)
		{
			return;
		}
		
		float steer = 0;
		float accel = 0;
		int gear = CurrentGear;
		if (playbackPos > endPos)
		{
			Destroy(gameObject);
			return;
		}
		
		JCarPoint pos = playback.GetHistory(playbackPos++);
		steer = pos.steer;
		accel = pos.accel;
		gear = pos.gear;
		transform.localPosition = pos.pos;
		transform.localRotation = pos.rot;
		rigidbody.velocity = pos.vel;
	
		// get the active gears synchronous
		if (gear > CurrentGear)
		{
			// Only one shift happens per step, so a jump of several gears is caught up over
			// several steps.
			ShiftUp();
		}
		else if (gear < CurrentGear)
		{
			ShiftDown();
		}
		
		// now apply the controls to the model.stes
		HandleMotor(steer, accel);
	}
}
