/*
 * Implements an on-screen touch steering wheel. Start places the wheel rect and its center. Update
 * tracks one held finger and turns its angular motion around the center into the static
 * wheelAngle, clamped to ±400°. When no finger holds the wheel, the angle springs back to zero.
 * OnGUI draws the texture rotated by that angle.
 */
using System;
using UnityEngine;

public class steerworking : MonoBehaviour
{
	public float GetAngle()
	{
		return steerworking.wheelAngle;
	}

	private void Start()
	{
		this.wheelBeingHeld = false;
		// The rect is in GUI coordinates with the origin at the top left. It is a square of side
		// width/4.5, with its top at mid-screen.
		this.wheelPosition = new Rect(Screen.width / 16, Screen.height / 2, Screen.width / 4.5f, Screen.width / 4.5f);
		// The center is flipped into touch coordinates, origin at the bottom left, so it can be
		// compared directly with touch positions.
		this.wheelCenter = new Vector2(this.wheelPosition.x + this.wheelPosition.width * 0.5f, Screen.height - this.wheelPosition.y - this.wheelPosition.height * 0.5f);
		steerworking.wheelAngle = 0f;
	}

	private void Update()
	{
		Input.multiTouchEnabled = true;
		if (this.wheelBeingHeld)
		{
			// Only the finger that grabbed the wheel is followed. Its end or cancel releases the
			// wheel, and the last known position is still used this frame.
			foreach (Touch touch in Input.touches)
			{
				if (touch.fingerId == this.touchId)
				{
					this.touchPosition = touch.position;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						this.wheelBeingHeld = false;
					}
				}
			}
			// Vector2.Angle is unsigned, from 0 to 180 measured from straight up, so the side of
			// the center picks the sign. Example: a finger right of center moving from 30° to 50°
			// subtracts 20, turning clockwise.
			float touchAngle = Vector2.Angle(Vector2.up, this.touchPosition - this.wheelCenter);
			// Within 20 px of the center the angle jumps wildly, so motion there is ignored,
			// though wheelTempAngle still updates.
			if (Vector2.Distance(this.touchPosition, this.wheelCenter) > 20f)
			{
				if (this.touchPosition.x > this.wheelCenter.x)
				{
					steerworking.wheelAngle -= touchAngle - this.wheelTempAngle;
				}
				else
				{
					steerworking.wheelAngle += touchAngle - this.wheelTempAngle;
				}
			}
			if (steerworking.wheelAngle > this.maximumAngle)
			{
				steerworking.wheelAngle = this.maximumAngle;
			}
			else if (steerworking.wheelAngle < -this.maximumAngle)
			{
				steerworking.wheelAngle = -this.maximumAngle;
			}
			this.wheelTempAngle = touchAngle;
		}
		else
		{
			foreach (Touch touch in Input.touches)
			{
				// A new touch's y is flipped into GUI space before the containment test against
				// wheelPosition.
				if (touch.phase == TouchPhase.Began && this.wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
				{
					this.wheelBeingHeld = true;
					this.wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - this.wheelCenter);
					this.touchId = touch.fingerId;
				}
			}
			if (!Mathf.Approximately(0f, steerworking.wheelAngle))
			{
				// Returns at 220°/s. At a step of 0.02 s that is 4.4°, and a smaller leftover
				// angle snaps straight to zero so it does not overshoot.
				float deltaAngle = this.wheelFreeSpeed * Time.deltaTime;
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(steerworking.wheelAngle))
				{
					steerworking.wheelAngle = 0f;
				}
				else if (steerworking.wheelAngle > 0f)
				{
					steerworking.wheelAngle -= deltaAngle;
				}
				else
				{
					steerworking.wheelAngle += deltaAngle;
				}
			}
		}
	}

	private void OnGUI()
	{
		if (multitouch.controls.activeInHierarchy)
		{
			Matrix4x4 matrix = GUI.matrix;
			// GUI rotation is clockwise-positive while wheelAngle falls when turning right, hence
			// the minus sign. The saved matrix is restored so later GUI is not rotated.
			GUIUtility.RotateAroundPivot(-steerworking.wheelAngle, this.wheelPosition.center + this.deltaPivot);
			if (!JControlledCar.ispaused)
			{
				GUI.DrawTexture(this.wheelPosition, this.wheelTexture);
			}
			GUI.matrix = matrix;
		}
	}

	public Texture2D wheelTexture;

	public static float wheelAngle;

	public float wheelSize = 128f;

	public Vector2 deltaPivot = Vector2.zero;

	private bool wheelBeingHeld;

	private float wheelFreeSpeed = 220f;

	private Rect wheelPosition;

	private Vector2 wheelCenter;

	private float wheelTempAngle;

	private float maximumAngle = 400f;

	private int touchId = -1;

	private Vector2 touchPosition;
}
