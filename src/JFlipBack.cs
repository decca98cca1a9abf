/*
 * Pressing R stops the body, zeroes pitch and roll, keeps the yaw turned by five times the
 * Horizontal axis and wrapped to 0–360, then lifts the body one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown("r"))
		{
			rigidbody.velocity = new Vector3(0, 0, 0);
			Vector3 euler = transform.localRotation.eulerAngles;
			euler.x = 0;
			euler.y = Mathf.Repeat(euler.y + Input.GetAxis("Horizontal") * 5, 360);
			euler.z = 0;
			transform.localRotation = Quaternion.Euler(euler);
			transform.localPosition += Vector3.up;
		}
	}
}
