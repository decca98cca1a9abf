/*
 * Moves a gear-shift knob texture by mouse or touch swipes on this object. OnMouseDown and
 * OnMouseUp record the start and end points, and Update compares them with an 80 px threshold each
 * frame to place the knob left, right, up or down.
 */
using UnityEngine;

public class swipe : MonoBehaviour
{
	private void Awake()
	{
		// The width and height are one tenth of screen width. The negative y puts the knob at its
		// lowered start position.
		this.gear.pixelInset = new Rect(0f, -this.gear.pixelInset.height + 0.1f, Screen.width / 10, Screen.width / 10);
	}

	private void Update()
	{
		// Both positions stay equal while the button is held, so a move registers only after
		// release, and it keeps being reapplied until the next press. While up is engaged,
		// horizontal swipes are ignored, and while right is engaged, vertical ones are, which
		// keeps the knob in its gate.
		if (this.pos1.x - this.pos2.x > 80f && !this.isup)
		{
			print("left swipe");
			this.gear.pixelInset = new Rect(-this.gear.pixelInset.height / 18f, -this.gear.pixelInset.height / 1.5f, Screen.width / 10, Screen.width / 10);
			this.isright = false;
		}
		if (this.pos1.x - this.pos2.x < -80f && !this.isup)
		{
			print("right");
			this.gear.pixelInset = new Rect(this.gear.pixelInset.height / 1f, -this.gear.pixelInset.height / 1.5f, Screen.width / 10, Screen.width / 10);
			this.isright = true;
		}
		if (this.pos1.y - this.pos2.y > 80f && !this.isright)
		{
			print("down swipe");
			this.gear.pixelInset = new Rect(0f, -this.gear.pixelInset.height / 1.5f, Screen.width / 10, Screen.width / 10);
			this.isdown = true;
			this.isup = false;
		}
		if (this.pos1.y - this.pos2.y < -80f && !this.isright)
		{
			print("up");
			this.gear.pixelInset = new Rect(0f, this.gear.pixelInset.height / 1f, Screen.width / 10, Screen.width / 10);
			this.isup = true;
			this.isdown = false;
		}
		print(" isdown " + this.isdown + " isup " + this.isup + " isright " + this.isright);
	}

	private void OnMouseDown()
	{
		this.isclicked = true;
		this.pos1 = Input.mousePosition;
		this.pos2 = Input.mousePosition;
	}

	private void OnMouseUp()
	{
		this.isclicked = false;
		this.pos2 = Input.mousePosition;
	}

	public GUITexture gear;

	private bool isclicked;

	private Vector2 pos1;

	private Vector2 pos2;

	private bool isdown;

	private bool isright;

	private bool isup;
}
