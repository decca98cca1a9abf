/*
 * Drives the in-level camera and the level countdown clock. Start spawns the chosen truck at the
 * "Playerpos" marker, sizes the GUITextures, and resets the shared start time. Each frame, Update
 * reads JControlledCar's view mode and driver pose and moves the camera to match. OnGUI then draws
 * the remaining time and calls JControlledCar.LevelFail when it reaches zero. The static
 * camera_animation_over flag gates the follow and top views, and the Animator callbacks set it
 * once the intro animation ends.
 */
using System;
using System.Collections;
using UnityEngine;

public class newsmoothfollow : MonoBehaviour
{
	private void Start()
	{
		if (Application.loadedLevelName != "LEVEL1" && Application.loadedLevelName != "LEVEL2")
		{
			newsmoothfollow.camera_animation_over = true;
		}
		newsmoothfollow.camera_animation_over = false;
		this.myStyle.fontStyle = FontStyle.Bold;
		this.MyCamera = GameObject.Find("Main Camera");
		this.initTime = selectlevel.kkmaxtime;
		this.timepatch = GameObject.Find("timerpatch").guiTexture;
		// The patch's size comes from guiControl's ydashval and zval, which buttoncalculations
		// computes from the texture's own inset width and height with 1280 and 480 passed in.
		guiControl.buttoncalculations(this.timepatch.gameObject.guiTexture.pixelInset.width, this.timepatch.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		this.timepatch.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		// The patch stays hidden until Update sees JControlledCar.started and shows it.
		this.timepatch.gameObject.SetActive(false);
		this.camviewvalue = 1;
		// Steering smoothing is held low for the first two seconds, then raised; see wait.
		base.StartCoroutine(this.wait(2f));
		JControlledCar.started = false;
		newsmoothfollow.ResetTimer();
		this.drivertex = GameObject.Find("driver").guiTexture;
		this.drivertex.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.drivertex.gameObject.SetActive(false);
		this.playerpos = GameObject.Find("Playerpos");
		// The truck prefab is loaded by name from Resources, so selectedbike must match a prefab
		// there. A null selection falls back to "truck1".
		newsmoothfollow.selectedtruck = selectedBikeData.selectedbike;
		if (newsmoothfollow.selectedtruck == null)
		{
			newsmoothfollow.selectedtruck = "truck1";
		}
		print("truck name" + newsmoothfollow.selectedtruck);
		this.truck = Instantiate(Resources.Load(newsmoothfollow.selectedtruck)) as GameObject;
		this.truck.transform.position = this.playerpos.transform.position;
		this.truck.transform.rotation = this.playerpos.transform.rotation;
		print("truck instantiated");
		// The camera target is looked up by the name "truck", not taken from the clone created
		// above.
		this.Player1 = GameObject.Find("truck").transform;
		this.myFont = Resources.Load("ADOBEGOTHICSTD-BOLD") as Font;
	}

	private IEnumerator wait(float sec)
	{
		this.smooth1 = 2f;
		yield return new WaitForSeconds(sec);
		this.smooth1 = 6f;
	}

	/// <summary>
	/// Runs for level 1 only: after 7 s it fades the brake help to invisible, then destroys it. The
	/// 1.2 s wait covers the 0.2 s delay plus the 1 s fade.
	/// </summary>
	public static IEnumerator waitToRemoveALLHelp()
	{
		yield return new WaitForSeconds(7f);
		if (JControlledCar.currentlevel == 1)
		{
			iTween.FadeTo(JControlledCar.BrakeHelp.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
			yield return new WaitForSeconds(1.2f);
			Destroy(JControlledCar.BrakeHelp.gameObject);
		}
	}

	private void Update()
	{
		if (Application.loadedLevelName != "LEVEL1" && Application.loadedLevelName != "LEVEL2" && Application.loadedLevelName != "LEVEL3")
		{
			if (!newsmoothfollow.camera_animation_over)
			{
				newsmoothfollow.camera_animation_over = true;
			}
		}
		if (JControlledCar.started)
		{
			this.timepatch.gameObject.SetActive(true);
		}
		this.camviewvalue = JControlledCar.camview;
		this.driverposition = JControlledCar.drivepos;
		this.driverot = JControlledCar.driverrotation;
		// Mode 1 chases JControlledCar.CubeCamara. A factor of 3×deltaTime closes about 5% of the
		// gap per frame at 60 fps, so the camera eases in rather than snapping.
		if (this.camviewvalue == 1 && newsmoothfollow.camera_animation_over)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, JControlledCar.CubeCamara.transform.position, 3f * Time.deltaTime);
			base.transform.LookAt(this.Player1.transform);
		}
		else if (this.camviewvalue == 2)
		{
			print("driver viewwww");
			// Cam sets a rotation via LookAt. The position it computes is then replaced by the
			// driver seat position, so only its orientation survives.
			this.Cam();
			this.drivertex.gameObject.SetActive(true);
			this.camview1 = this.driverposition;
			base.transform.position = this.driverposition;
			base.camera.fieldOfView = 60f;
		}
		else if (newsmoothfollow.camera_animation_over)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, JControlledCar.topviewcamera.transform.position, 3f * Time.deltaTime);
			base.transform.LookAt(this.Player1.transform);
		}
		// The five points run from the relative offset up toward a point above the truck.
		// ViewingPosCheck returns true at once, so the loop stops after storing the first point in
		// newPos.
		Vector3 standardPos = this.Player1.position + this.relCameraPos;
		Vector3 abovePos = this.Player1.position + Vector3.up * this.relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		for (int i = 0; i < checkPoints.Length && !this.ViewingPosCheck(checkPoints[i]); i++)
		{
		}
		if (Drag2.truckblast)
		{
			// Disabling the script stops further Updates, but the coroutine it starts keeps
			// running.
			this.script = base.GetComponent<newsmoothfollow>();
			this.script.enabled = false;
			base.StartCoroutine(this.waitforslow(2f));
		}
	}

	/// <summary>
	/// WaitForSeconds counts scaled time. At timeScale 0.5, the 2 s wait lasts about 4 real seconds
	/// before normal speed returns.
	/// </summary>
	private IEnumerator waitforslow(float sec)
	{
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(sec);
		Time.timeScale = 1f;
	}

	private bool ViewingPosCheck(Vector3 checkPos)
	{
		this.newPos = checkPos;
		return true;
	}

	private void SmoothLookAt()
	{
		if (!Drag2.truckblast)
		{
			// Aims 10 units ahead of the truck along world z, not along the truck's own heading.
			Vector3 lookTarget = new Vector3(this.Player1.position.x, this.Player1.position.y, this.Player1.position.z + 10f);
			Vector3 forward = lookTarget - base.transform.position;
			Quaternion lookRotation = Quaternion.LookRotation(forward, Vector3.up);
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, lookRotation, this.smooth1 * Time.deltaTime);
		}
	}

	private void OnGUI()
	{
		selectlevel.setGUIScale();
		if (JControlledCar.started)
		{
			// gamestarted is true only before the first GUI pass after the car starts. The
			// countdown is therefore measured from the start of driving, not from scene load.
			if (this.gamestarted)
			{
				this.gamestarted = false;
				newsmoothfollow.ResetTimer();
			}
			this.myStyle.font = this.myFont;
			this.myStyle.normal.textColor = Color.white;
			this.myStyle.fontSize = 30;
			this.myStyle.fontStyle = FontStyle.Bold;
			float elapsed = Time.time - newsmoothfollow.startTime;
			// Example: initTime 120 and elapsed 30.4 give round(89.6) = 90, shown as "01:30".
			this.totalTime = (int)Mathf.Round(this.initTime - elapsed);
			newsmoothfollow.kktotalTime = this.totalTime;
			// The time is clamped at zero before it is published in kktotalTime, and the level is
			// then failed.
			if (this.totalTime <= 0)
			{
				this.totalTime = 0;
				newsmoothfollow.kktotalTime = 0;
				JControlledCar.LevelFail();
			}
			newsmoothfollow.restSeconds = this.countDownSeconds - elapsed;
			newsmoothfollow.roundedRestSeconds = Mathf.CeilToInt(newsmoothfollow.restSeconds);
			this.text = this.timeconverting(newsmoothfollow.roundedRestSeconds);
			this.timstring = this.timeconverting(this.totalTime);
			// Levels are numbered from 1, so level 1 reads index 0 of the goods tables.
			this.maxnumgoodss = selectlevel.maxgoods[JControlledCar.currentlevel - 1];
			this.minnumgoodss = selectlevel.mingoods[JControlledCar.currentlevel - 1];
			GUI.Label(new Rect(1132f, 1f, 133f, 62f), string.Empty, this.IngameDataBGLogo2);
			GUI.Label(new Rect(1159f, 16f, 100f, 100f), this.timstring, this.myStyle);
		}
	}

	private string timeconverting(int tottim)
	{
		// Each part is made absolute, so -75 gives -75 % 60 = -15 and -75 / 60 = -1, shown as
		// "01:15".
		int seconds = Math.Abs(tottim % 60);
		int minutes = Math.Abs(tottim / 60);
		return string.Format("{0:00}:{1:00}", minutes, seconds);
	}

	public static void ResetTimer()
	{
		newsmoothfollow.startTime = Time.time;
	}

	private void Cam()
	{
		if (!this.Player1)
		{
			return;
		}
		if (!Drag2.truckblast)
		{
			// Subtracting 173° from the truck's yaw turns the offset almost opposite the truck's
			// forward axis. Subtracting rotation×forward×21 then puts the camera about 21 units
			// out on that side.
			float wantedRotationAngle = this.Player1.eulerAngles.y - 173f;
			float wantedHeight = this.Player1.position.y + this.height;
			float currentRotationAngle = base.transform.eulerAngles.y;
			float currentHeight = base.transform.position.y;
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
			Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			base.transform.position = this.Player1.position;
			base.transform.position -= rotation * Vector3.forward * this.distance;
			// The height is lowered 0.4 below the damped height, and z is nudged by 1 in world
			// space.
			base.transform.position = new Vector3(base.transform.position.x, currentHeight - 0.4f, base.transform.position.z + 1f);
			base.transform.LookAt(this.Player1);
		}
	}

	/// <summary>
	/// camera_anim_over and Startfollow both set the shared flag and switch off the Animator so
	/// that it no longer writes the camera transform. This hands control to Update's follow modes.
	/// </summary>
	private void camera_anim_over()
	{
		newsmoothfollow.camera_animation_over = true;
		base.gameObject.GetComponent<Animator>().enabled = false;
	}

	private void Startfollow()
	{
		newsmoothfollow.camera_animation_over = true;
		base.gameObject.GetComponent<Animator>().enabled = false;
	}

	public int p;

	public int q;

	public int r;

	public int s;

	public int t;

	public int u;

	public int v;

	public int w;

	public int x;

	/// <summary>
	/// The flag is static and survives scene loads, which is why Start sets it again.
	/// </summary>
	public static bool camera_animation_over = false;

	public float heightDamping;

	public float rotationDamping;

	private float PingPongValue;

	public static int totalLoadCount = 0;

	public Transform Player1;

	public Vector3 relCameraPos;

	private float relCameraPosMag;

	private Vector3 newPos;

	private int camviewvalue;

	private float distance = 21f;

	private float height = 16f;

	public float smooth1 = 6f;

	public Vector3 camview1;

	private Vector3 driverposition;

	private Quaternion driverot;

	private GUITexture drivertex;

	public GameObject MyCamera;

	private GameObject truck;

	public static string selectedtruck;

	private GameObject playerpos;

	/// <summary>
	/// Start overwrites this default with selectlevel.kkmaxtime.
	/// </summary>
	private float initTime = 120f;

	private int totalTime;

	public static int kktotalTime = 0;

	private string timstring;

	private int maxnumgoodss;

	private int minnumgoodss;

	public string[] loads;

	public static bool isnotReset = true;

	private GUITexture timepatch;

	private bool gamestarted = true;

	public GUIStyle IngameDataBGLogo1;

	public GUIStyle IngameDataBGLogo2;

	private int goTruck;

	private newsmoothfollow script;

	public static float startTime;

	public static float restSeconds;

	public static int roundedRestSeconds;

	private int displaySeconds;

	private int displayMinutes;

	private int countDownSeconds;

	private string text;

	private GUIStyle myStyle = new GUIStyle();

	private Font myFont;

	public float angle;
}
