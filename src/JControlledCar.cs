/*
 * Drives the player's truck from on-screen inputs and handles everything that ends or interrupts a
 * level. Awake finds scene objects by name, hides them, and reads the level number from the scene
 * name. Each frame, Update reads the touch, steering and gear-swipe values that other scripts
 * publish, picks a motor value, runs automatic shifting and passes the result to HandleMotor in
 * JCar. Collisions and triggers load the win, complete or fail scene, or set Drag2.truckblast,
 * which the next Update turns into the truck breaking apart. The first OnGUI call releases the
 * truck, and static flags tell other scripts whether the game has started, paused or failed.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class JControlledCar : JCar
{	
	public GUIStyle PauseIcon;	
	public int p;
	public int q;
	public int r;
	public int s;
	
	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle;
	private bool isreverse;
	/// <summary>
	/// Static, so it survives the scene change that LevelFail starts; Awake clears it at the start
	/// of each level.
	/// </summary>
	public static bool levelfail;
	private bool levelcomplete;
	private string Gearvalue;
	public static int camview ;
	private bool ispark;
	private GameObject driver;
	/// <summary>
	/// Update refreshes drivepos, driverrotation and timeseconds every frame for other scripts:
	/// drivepos comes from the Driverposition object, but driverrotation is the truck's own
	/// rotation.
	/// </summary>
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
	public static bool finshpointnogoods;
	public static int currentlevel;
	private string levelname;

    private GameObject pausebg;
	public static  bool pauseWindowDraw = false;
	 public static bool gamepause;
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public GUITexture pausescreenbg;
	public Texture2D camsymbol;


    public Texture2D startBtn;
	
	private GameObject blast;
	public GameObject MyCamera;


    private float buttonwidth;
    private float buttonheight;
    private float pageres;
    private float minscreen;

    /// <summary>
    /// In automatic mode, Update shifts up above shiftUpRPM while the motor value is positive, and
    /// shifts down below shiftDownRPM when the gear is above 1.
    /// </summary>
    public bool automatic = true;
    public float shiftDownRPM = 1500f;
    public float shiftUpRPM = 2700f;

    void SetToScaleController(GUITexture guiObject)
    {        
        guiObject.pixelInset = menu.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
    }

    void Awake()
    {
        if(OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
        }
        
        PauseIcon.normal.background = Resources.Load("PauseIcon") as Texture2D; ;
        CubeCamara = GameObject.Find("CubeCamara");
        topviewcamera = GameObject.Find("topviewcamera");
        ispaused = false;
        blastsound = GameObject.Find("blastsound");
        // Each object is found while still active and only then hidden, because GameObject.Find
        // skips inactive objects, so the cached reference is the only way to show it again later.
        blastsound.gameObject.SetActive(false);
        standbyobj = GameObject.Find("standby");
        isstarted = false;
        camview = 1;

        pausesymbol = GameObject.Find("pause").guiTexture;
        pausesymbol.pixelInset = menu.scaledRect(0,0,pausesymbol.gameObject.guiTexture.pixelInset.width,pausesymbol.gameObject.guiTexture.pixelInset.height);
        pausesymbol.gameObject.SetActive(false);

        pausebg = GameObject.Find("pausescreen");
        pausebg.gameObject.SetActive(false);

        ispark = false;
        disableLoadDrag = false;
        // ========level detection ================//
        levelname = Application.loadedLevelName;

        // The level number is everything after the first five characters of the scene name, so a
        // name such as Level7 gives 7; if no integer follows there, int.Parse throws.
        string activelevel = levelname.Substring(5);
        currentlevel = int.Parse(activelevel);


        if (currentlevel == 1) {
            BrakeHelp = GameObject.Find("BrakeHelp");
            BrakeHelp.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            BrakeHelp.SetActive(false);
        }
        
        startBtnTex = Resources.Load("startBtn") as Texture2D;
       
        levelfail = false;
        landmite = false;
        blast = GameObject.Find("Blast Prefab");



        // The falling stones exist only on level 4, and the stonehitter triggers in OnTriggerEnter
        // depend on these references.
        if (currentlevel == 4)
        {
            fallingston = GameObject.Find("fallingston2");
            fallingston.gameObject.SetActive(false);
            fallingston1 = GameObject.Find("fallingston3");
            fallingston1.gameObject.SetActive(false);
            fallingston2 = GameObject.Find("fallingston4");
            fallingston2.gameObject.SetActive(false);
            print("now falsssssssss");
        }
    }
    void Update()
    {
        if (Input.GetKeyDown("page up"))
        {
            ShiftUp();
        }

        if (Input.GetKeyDown("page down"))
        {
            ShiftDown();
        }

        if (Input.GetKeyDown("g"))
            automatic = !automatic;

        if (Input.GetKeyDown("t"))
        {
            // T cycles the drive layout Front, All, Back and back to Front, then clears motor and
            // brake torque on every wheel so no torque is left over from the old layout.
            switch (wheelDrive)
            {
                case JWheelType.Front:
                    wheelDrive = JWheelType.All;
                    break;
                case JWheelType.Back:
                    wheelDrive = JWheelType.Front;
                    break;
                case JWheelType.All:
                    wheelDrive = JWheelType.Back;
                    break;
            }
            foreach (JCar.WheelData w in wheels)
            {
                WheelCollider c = w.col;
                c.motorTorque = 0;
                c.brakeTorque = 0;
            }
        }
        driver = GameObject.Find("Driverposition");
        drivepos = driver.transform.position;
        driverrotation = transform.rotation;

        isaccelarate = multitouch.accelG;
        isbrake = multitouch.deAccelG;
        steeringangle = steerworking.wheelAngle;          //inputs from userr
        isreverse = changetexture.swipegear;
        ispark = changetexture.park;
        timeseconds = -newsmoothfollow.roundedRestSeconds;

        float motor = 0;                // variables to store  
        float steering;                 // inputs

        // Accelerating gives a motor value of -4, or 2.8 when the reverse swipe is set, and lowers
        // drag to 0.5; braking instead raises drag to 1.5.
        if (isaccelarate)
        {
            rigidbody.drag = 0.5f;
            if (isreverse)
            {

                motor = 2.8f;
            }
            else
            {
                motor = -4;

            }

        }
        else if (isbrake && motor >= 0)
        {
            rigidbody.drag = 1.5f;
            float brakeAmount = motor / 4;
            motor -= brakeAmount;
        }
        // The angle is clamped to ±100, divided by 150 and negated, so an angle of 100 becomes
        // -0.667 and the result always stays within about ±0.667.
        steering = -(Mathf.Clamp(steeringangle, -100, 100) / 150);

        // shift gears if we're in automatic mode
        if (automatic && CurrentGear == 1 && motor < 0)
        {
            // Automatic shifting tests its rules in this order and applies only the first that
            // matches, so there is at most one shift per frame: a negative motor value in gear 1
            // shifts down, a positive one in gear 0 shifts up, and otherwise RPM against the two
            // thresholds decides.
            print("in shift down 1");
            ShiftDown();
        }
        else if (automatic && CurrentGear == 0 && motor > 0)
        {
            print("in shift up 1");
            ShiftUp();
        }
        else if (automatic && MotorRPM > shiftUpRPM && motor > 0)
        {
            print("in shift up");
            ShiftUp();
        }
        else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1)
        {
            print("in shift down");
            ShiftDown();
        }

        // In automatic mode, gear 0 flips the sign: accelerating forward gives -4, and if the
        // shift down from gear 1 leaves gear 0, HandleMotor receives 4.
        if (automatic && CurrentGear == 0)
        {
            motor = -motor;
        }

        // now apply the controls to the model.stes
        HandleMotor(steering, motor);


        // While the primary button or touch is held, the press is tested against the pause symbol
        // every frame.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }

        // Until the first OnGUI call clears showStart, the body is held kinematic so physics
        // cannot move the truck.
        if (!showStart)
        {
        }
        else {
            rigidbody.isKinematic = true;
        }
        checkForBlast();

    }

    bool showStart = true;


    /// <summary>
    /// Once Drag2.truckblast is set, this acts on every frame. It plays the blast sound and hides
    /// the standby object and the touch controls. It then detaches each child except the one named
    /// truck, adds a Rigidbody to it and throws it with an upward force of 1000. The same random
    /// value from -500 to 499 is used for both the x and z forces.
    /// </summary>
    void checkForBlast()
    {
        //********** blast on box hit ************//    
        
        if (Drag2.truckblast)
        {
            Vector3 explosionPos = transform.position;

            Collider[] colliders = Physics.OverlapSphere(explosionPos, 100f);

            blastsound.gameObject.SetActive(true);
            standbyobj.gameObject.SetActive(false);

            multitouch.controls.SetActive(false);
            if (canStopForce)
                return;
		
            foreach (Transform child in transform)
            {
                if (child.name != "truck")
                {
                    RandVals = Random.Range(-500, 500);
                    child.parent = null;
                    child.gameObject.AddComponent<Rigidbody>();
                    child.rigidbody.AddForce(RandVals, 1000, RandVals);
                }
            }
        }
    }
    //======== collision and trigger actions ========//
	
	bool canStopForce = false;
	
	public static bool landmite;
	bool obsOnTruck = false;
	
	public static bool disableLoadDrag = false;
	GameObject fallingston;
	GameObject fallingston1;
	GameObject fallingston2;
	int tempCount = 0;
	bool cube1Hit = false;
	bool cube2Hit = false;
	bool cube3Hit = false;
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "road_DeadPoint")
		{
            print("Level fail landmite");
            LevelFail();
        }
		if (col.gameObject.name == "Destination") {
			levelcomplete = true;
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, Mathf.Max(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked), currentlevel + 1));
						// Reaching Destination loads Gamewin from level 10 upward and
						// levelcomplete below that.
						if (currentlevel >= 10) {
								Application.LoadLevel ("Gamewin");
								////==========final level complete===========//
						} else {
								Application.LoadLevel ("levelcomplete");
						}
				}
				
		if (col.gameObject.name == "mine") {
			print("blast effect");
				}
		//===================== collision detection with boxes ==================================//
		if (col.gameObject.name == "obstacle") {
            // Hitting an obstacle only raises the flag; checkForBlast breaks the truck apart on
            // the next Update.
            Drag2.truckblast = true;
        }
	}
	
	/// <summary>
	/// Static, so any handler or other script can end the level; clearing disableLoadDrag also
	/// hides the camera button that OnGUI draws.
	/// </summary>
	public static void LevelFail()
	{
		levelfail = true;
		print("levelFailed" + levelfail);
		Application.LoadLevel("levelfail");
		disableLoadDrag = false;
	}

	void OnTriggerEnter(Collider cold)
	{
		if (cold.gameObject.name == "road_DeadPoint") {
			LevelFail(); 
				}
		
		// Each stonehitter trigger destroys itself so it fires only once, then shows its matching
		// falling stone; those stones are found in Awake only on level 4.
		if (cold.gameObject.name == "stonehitter") {
			Destroy(cold.gameObject);
			fallingston.gameObject.SetActive(true);
			print ("now truuuuu");
		}
		if (cold.gameObject.name == "stonehitter1") {
			Destroy(cold.gameObject);
			fallingston1.gameObject.SetActive(true);
			print ("now truuuuu");
		}
		if (cold.gameObject.name == "stonehitter2") {
			Destroy(cold.gameObject);
			fallingston2.gameObject.SetActive(true);
			print ("now truuuuu");
		}


        if (cold.gameObject.name == "Cube1")
        {
            cube1Hit = true;
            print("tempCount" + tempCount);
            
        }

        if (cold.gameObject.name == "Cube2")
        {
            cube2Hit = true;
            print("tempCount" + tempCount);
        }

        if (cold.gameObject.name == "Cube3")
        {
            cube3Hit = true;
            print("tempCount" + tempCount);
        }
	}
	//========================== multitouch control ==========================//
 
	private void MovementControl (Vector2 position)
	{
		// Pausing requires started, which OnGUI sets, and a press inside the pause symbol's screen
		// rectangle; it freezes time with timeScale 0 and mutes all audio.
		if (pausesymbol.GetScreenRect().Contains(position) && started == true) {
			print("in pause symbol");
				ispaused = true;
				pauseWindowDraw = true;
				pausebg.gameObject.SetActive(true);
				Time.timeScale = 0;
				if (AudioListener.volume != 0)
				{
					AudioListener.volume=0;
				}			
		}
    }
	
	private IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds (sec);
	}
	
	void OnGUI () {
        GUIStyle btnstyle = new GUIStyle();
        btnstyle.padding = new RectOffset(0, 0, 0, 0);

		// The camera button appears only once disableLoadDrag is set. When the game is not paused,
		// it cycles camview 1, 3, 1 and skips 2: from 1 the increment gives 2, which is bumped to
		// 3, and from 3 it resets to 1.
		if (disableLoadDrag && GUI.Button(new Rect(Screen.width/90, Screen.height/50, Screen.width/8, Screen.height/10), camsymbol,btnstyle)) {
			print(ispaused+"========pauseeee");
			if(ispaused == false)
			{
				if (camview < 3) {
					camview ++;
					if(camview == 2)
					{
						camview = 3;
					}
						print("in if camview" + camview);
					} else {
						camview =1;
						print("in else camview" + camview);
					}            
			}
		}

		// showStart is true only on the first OnGUI call, so this block runs once without any
		// press. It shows the pause symbol, the level 1 brake help and the controls, turns physics
		// on, and starts the help-removal coroutine.
		if(showStart)
		{
			print("start button clicked");
			pausesymbol.gameObject.SetActive(true);
			if (currentlevel == 1)
			{
				BrakeHelp.SetActive(true);
			}
			multitouch.controls.SetActive(true);
			rigidbody.isKinematic = false;
			disableLoadDrag = true;
			showStart = false;
			
			started = true;		
			
			StartCoroutine(newsmoothfollow.waitToRemoveALLHelp());
		}
		
	}
	
	/// <summary>
	/// Static flags shared with other scripts: started gates pausing, and ispaused blocks camera
	/// switching.
	/// </summary>
	public static bool started;
	public static bool ispaused;
	
	private GUIStyle startBtnStyle;
	private Texture2D startBtnTex;
	private GameObject light;
	private GameObject FrontLight;
	
	private GUITexture bombdetails;
	
    private Vector3 _boardpos = new Vector3(0.25f, 0.2f, 1.0f);
    private Vector3 _pauseposkk = new Vector3(0.0f, 0.0f, 1.0f);
	private bool isstarted = false;
	public static GameObject HelpPop;
	public static GameObject AcceleratorHelp;
	public static GameObject GearHelp;
	public static GameObject BrakeHelp;
	public static GameObject SteeringHelp;
	private GameObject blastsound;
	private GameObject standbyobj;
	public static GameObject  CubeCamara;
	public static GameObject  topviewcamera;
	private float RandVals;
}
