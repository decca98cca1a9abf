/*
 * Runs an earlier chase camera with its own countdown label. FixedUpdate eases the camera's offset
 * toward one of two preset heights, or snaps to the driver pose from JControlledCar for any other
 * view value. OnGUI counts down from selectlevel.kkmaxtime using the static startTime that
 * ResetTimer sets in Start.
 */
using System;
using System.Collections;
using UnityEngine;

public class smooth : MonoBehaviour
{
	private void Start()
	{
		this.camviewvalue = 1;
		// Smoothing stays at 1.2 for the first 5 s, so the camera drifts slowly into place before
		// tightening to 6.
		base.StartCoroutine(this.wait(5f));
		smooth.ResetTimer();
		this.countDownSeconds = selectlevel.kkmaxtime;
	}

	private IEnumerator wait(float sec)
	{
		this.smooth1 = 1.2f;
		yield return new WaitForSeconds(sec);
		this.smooth1 = 6f;
	}

	private void FixedUpdate()
	{
		this.driverposition = JControlledCar.drivepos;
		this.driverot = JControlledCar.driverrotation;
		if (this.camviewvalue == 1)
		{
			this.camview1 = new Vector3(5f, 16f, 45f);
			// Inside FixedUpdate, deltaTime is the fixed step. At the default 0.02 s, the offset
			// closes 1% of its gap to the preset each step.
			this.relCameraPos = Vector3.Lerp(this.relCameraPos, this.camview1, 0.5f * Time.deltaTime);
			base.transform.position = Vector3.Lerp(base.transform.position, this.newPos, this.smooth1 * Time.deltaTime);
			this.SmoothLookAt();
		}
		else if (this.camviewvalue == 2)
		{
			// View 2 uses the same offset as view 1 but twice as high, 32 instead of 16.
			this.camview1 = new Vector3(5f, 32f, 45f);
			this.relCameraPos = Vector3.Lerp(this.relCameraPos, this.camview1, 0.5f * Time.deltaTime);
			base.transform.position = Vector3.Lerp(base.transform.position, this.newPos, this.smooth1 * Time.deltaTime);
			this.SmoothLookAt();
		}
		else
		{
			this.camview1 = this.driverposition;
			base.transform.position = this.driverposition;
			base.transform.rotation = this.driverot;
		}
		// newPos ends up as the player position plus the current offset, because ViewingPosCheck
		// accepts the first point.
		Vector3 standardPos = this.player.position + this.relCameraPos;
		Vector3 abovePos = this.player.position + Vector3.up * this.relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		for (int i = 0; i < checkPoints.Length && !this.ViewingPosCheck(checkPoints[i]); i++)
		{
		}
	}

	private bool ViewingPosCheck(Vector3 checkPos)
	{
		this.newPos = checkPos;
		return true;
	}

	private void SmoothLookAt()
	{
		Vector3 forward = this.player.position - base.transform.position;
		Quaternion lookRotation = Quaternion.LookRotation(forward, Vector3.up);
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, lookRotation, this.smooth1 * Time.deltaTime);
	}

	private void OnGUI()
	{
		GUIStyle guistyle = new GUIStyle();
		guistyle.font = this.myFont;
		guistyle.normal.textColor = Color.white;
		guistyle.fontSize = 20;
		float elapsed = Time.time - smooth.startTime;
		smooth.restSeconds = this.countDownSeconds - elapsed;
		// Matches only when rest time crosses 60 s within this frame's deltaTime, so the message
		// prints near that moment instead of every frame below 60.
		if (smooth.restSeconds <= 60f && smooth.restSeconds + Time.deltaTime > 60f)
		{
			print("One Minute Left");
		}
		// Rounds up, so 60.7 s left shows "01:01" and the label reads "00:00" only once time is
		// fully out.
		smooth.roundedRestSeconds = Mathf.CeilToInt(smooth.restSeconds);
		this.displaySeconds = Math.Abs(smooth.roundedRestSeconds % 60);
		this.displayMinutes = Math.Abs(smooth.roundedRestSeconds / 60);
		this.text = string.Format("{0:00}:{1:00}", this.displayMinutes, this.displaySeconds);
		GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 20, 100f, 50f), this.text, guistyle);
	}

	public static void ResetTimer()
	{
		smooth.startTime = Time.time;
	}

	public Transform player;

	public Vector3 relCameraPos;

	private float relCameraPosMag;

	private Vector3 newPos;

	private int camviewvalue;

	public float smooth1 = 6f;

	private Vector3 camview1;

	private Vector3 driverposition;

	private Quaternion driverot;

	public static bool isnotReset = true;

	public static float startTime;

	public static float restSeconds;

	public static int roundedRestSeconds;

	private int displaySeconds;

	private int displayMinutes;

	private int countDownSeconds;

	private string text;

	public Font myFont;
}
