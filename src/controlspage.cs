/*
 * Animates a menu page of 3D boxes and planes into place and turns clicks on them into scene
 * changes. Start finds each object by name, snaps it to a starting position and tweens it to its
 * target with staggered delays. It then sizes the sign-in GUITexture from its own inset, using a
 * private copy of the guiControl arithmetic. Update raycasts each left click and matches the hit
 * object's name. The level, shop and settings boxes flip over and start a coroutine that passes
 * the next scene name to Loading after a pause.
 */
using UnityEngine;
using System.Collections;

public class controlspage : MonoBehaviour {

	GameObject BoxLevels;
    GameObject BoxShop;
    GameObject BoxSettings;
    GameObject BoxMG;
    GameObject BoxHome;
    GameObject pfb;
    GameObject pgoogle;
    GameObject pachive;
    GameObject plead;
   
    
 	RaycastHit hit= new RaycastHit();
	Ray ray = new Ray();
	
	 /// <summary>
	 /// Each object is snapped to its starting position here in Start before its tween begins; the
	 /// next group of fields holds the tween targets.
	 /// </summary>
	 Vector3 _initLevelpos = new Vector3(17, 23.89737f, 6.509314f);
     Vector3 _initShoppos = new Vector3(17, 23.89737f, 3.636749f);
     Vector3 _initsettingspos = new Vector3(15, 18.51173f, 5.69071f);
     Vector3 _initMGpos = new Vector3(17, 18.51173f, 3.958778f);
     Vector3 _initHome = new Vector3(17, 23.5f, 5);
      
     Vector3 _initgpos = new Vector3(-7, 0, 5);
     Vector3 _initfbpos = new Vector3(-7, 0, 5);
     Vector3 _initachivpos = new Vector3(1, 0, 5);
     Vector3 _initleadpos = new Vector3(1, 0, 5);
  
     
     Vector3 _levelsPos = new Vector3(-2.917886f, 23.50919f, 6.509314f);
     Vector3 _shopPos = new Vector3(1.787484f, 23.31993f, 3.732102f);
     Vector3 _settingsPos = new Vector3(-2.789938f, 18.62004f, 6.548606f);
     Vector3 _mgPos = new Vector3(1.978151f, 18.51173f, 3.995066f);
     Vector3 _homePos = new Vector3 (8, 25.5f, 5);

     Vector3 _gpos = new Vector3(-6.8f, 23, 5);
     Vector3 _fbpos = new Vector3(-7, 21, 5);
     Vector3 _achivepos = new Vector3(-2, 14.4f, 5);
     Vector3 _leadpos = new Vector3(1, 14.4f, 5);
   
     Vector3 _mgscale = new Vector3 (7,7,7);

     Vector3 _levelrot = new Vector3 (0, 0, 0);
     Vector3 _shoprot = new Vector3 (0, 0, 0);
     Vector3 _settingsrot = new Vector3 (0, 0, 0);
     Vector3 _mgrot = new Vector3 (0, 0, 0);

    //signin 
    GUITexture signingoogle;
   
    public Texture2D GsignedIn;
    Vector3 _signinposkk = new Vector3(1.5f, 0.4f, 5);


    float zval;
    float xval;
    float xdashval;
    float ydashval;
    float buttonwidth;
    float buttonheight;
    float pageres;
    float minscreen;

    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// The steps run in this order because ydashfun reads xdashval and zfun reads xval and
    /// ydashval. The results go into this instance's fields, not guiControl's statics. In the end
    /// ydashval equals pageres / buttonwidth and zval equals pageres / buttonheight, so minscreen
    /// cancels out. Example: width 200 and height 100 with 1280 and 480 give xval 2, xdashval 75,
    /// ydashval 6.4 and zval 12.8. A zero width or height gives an infinite or NaN float, not an
    /// exception.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }

	void Start ()
	{
		// GameObject.Find returns null when no active object has the name, so each named object
		// must be in the scene and active, or the next line throws.
		BoxLevels=GameObject.Find("BoxLevels");
		BoxLevels.transform.position=_initLevelpos;
		// Each box's move starts after its own delay of 0.5 to 0.9 s and its rotation after 1 to
		// 1.2 s, so the boxes slide in one after another.
		iTween.MoveTo(BoxLevels.gameObject,iTween.Hash( "x",_levelsPos.x,"y",_levelsPos.y,"z",_levelsPos.z, "time", 1,"delay", 0.5));
		// transform.rotation.y is the y component of this object's quaternion, which lies between
		// -1 and 1, so the y target of the rotation tween is close to 208 degrees.
		iTween.RotateTo(BoxLevels.gameObject,iTween.Hash( "x",_levelrot.x,"y",transform.rotation.y+208f,"z",_levelrot.z, "time", 1,"delay", 1,"easetype", "easeInBack"));
		
		BoxShop=GameObject.Find("BoxShop");
		BoxShop.transform.position=_initShoppos;
		iTween.MoveTo(BoxShop.gameObject,iTween.Hash( "x",_shopPos.x,"y",_shopPos.y,"z",_shopPos.z, "time", 1,"delay", 0.9));
		iTween.RotateTo(BoxShop.gameObject,iTween.Hash( "x",_shoprot.x,"y",transform.rotation.y+208f,"z",_shoprot.z, "time", 1,"delay", 1.2,"easetype", "easeInBack"));
		
		BoxSettings=GameObject.Find("BoxSettings");
		BoxSettings.transform.position=_initsettingspos;
		iTween.MoveTo(BoxSettings.gameObject,iTween.Hash( "x",_settingsPos.x,"y",_settingsPos.y,"z",_settingsPos.z, "time", 1,"delay", 0.7));
		iTween.RotateTo(BoxSettings.gameObject,iTween.Hash( "x",_settingsrot.x,"y",transform.rotation.y+208f,"z",_settingsrot.z, "time", 1,"delay", 1.1,"easetype", "easeInBack"));
        
        BoxMG = GameObject.Find("BoxMG");
        BoxMG.transform.position = _initMGpos;
        print(_initMGpos);
        iTween.MoveTo(BoxMG.gameObject, iTween.Hash("x", _mgPos.x, "y", _mgPos.y, "z", _mgPos.z, "time", 1, "delay", 0.8));
        iTween.RotateTo(BoxMG.gameObject, iTween.Hash("x", _mgrot.x, "y", transform.rotation.y + 208f, "z", _mgrot.z, "time", 1, "delay", 1.2, "easetype", "easeInBack"));

        pgoogle = GameObject.Find("planegoogle");
        pgoogle.transform.position = _initgpos;
        iTween.MoveTo(pgoogle.gameObject, iTween.Hash("x", _gpos.x, "y", _gpos.y, "z", _gpos.z, "time", 1, "delay", 1));

        pfb = GameObject.Find("planefb");
        pfb.transform.position = _initfbpos;
       
        iTween.MoveTo(pfb.gameObject, iTween.Hash("x", _fbpos.x, "y", _fbpos.y, "z", _fbpos.z, "time", 1.2, "delay", 1));

        plead = GameObject.Find("planeleaderboard");
        plead.transform.position = _initleadpos;
       
        // The x and y targets of the leaderboard and achievements planes are written inline; only
        // z comes from _leadpos.
        iTween.MoveTo(plead.gameObject, iTween.Hash("x", 9.8f, "y",17.5f, "z", _leadpos.z, "time", 1.3, "delay", 1));

        pachive = GameObject.Find("planeachivements");
        pachive.transform.position = _initachivpos;
        iTween.MoveTo(pachive.gameObject, iTween.Hash("x", 6.65f, "y", 17.5f, "z", 5, "time", 1.3, "delay", 1));

		BoxHome=GameObject.Find("BoxHome");
		BoxHome.transform.position=_initHome;
		iTween.MoveTo(BoxHome.gameObject,iTween.Hash( "x",_homePos.x,"y",_homePos.y,"z",_homePos.z, "time", 1.3,"delay", 1));


        signingoogle = GameObject.Find("signingoogle").guiTexture;
        signingoogle.transform.position = _signinposkk;
       
        buttoncalculations(signingoogle.gameObject.guiTexture.pixelInset.width, signingoogle.gameObject.guiTexture.pixelInset.height,1280,480);
        // With ydashval = 1280 / width and zval = 1280 / height, the inset becomes the original
        // size scaled by Screen.width / 1280. Example: a 200 by 100 inset on a 1920-wide screen
        // becomes 300 by 150.
        signingoogle.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
		iTween.MoveTo(signingoogle.gameObject,iTween.Hash( "x",0.74f,"y", 0.4f,"z",5, "time", 1,"delay", 1));
    }
	void OnDisable()
	{
	}

    void checklogin()
    {
    }

    void authenticationSucceededEvent(string param) 
	{
		Debug.Log("authenticationSucceededEvent: " + param);
            checklogin();
    }

     /// <summary>
     /// The wait of 0.6 s is longer than the 0.5 s flip tween started at the same time. The
     /// coroutine then sets the static Loading.levelName and loads the Loading scene; the other two
     /// coroutines differ only in the name they set.
     /// </summary>
     IEnumerator gotolevels()
    {
        yield return (new WaitForSeconds(0.6f));
        Loading.levelName = "levelselectionpage";
        Application.LoadLevel("Loading");
    }
    IEnumerator gotosettings()
    {
        yield return (new WaitForSeconds(0.6f));
        Loading.levelName = "settingsnew";
        Application.LoadLevel("Loading");
    }
    IEnumerator gotoshop()
    {
        yield return (new WaitForSeconds(0.6f));
        Loading.levelName = "Store";
        Application.LoadLevel("Loading");
    }
	
	void Update()
	{
        checklogin();
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		ray=Camera.main.ScreenPointToRay(Input.mousePosition); 
		if(Physics.Raycast(ray,out hit, 100)) 
			{
				if(hit.transform.name=="BoxLevels")
				{
					float m = BoxLevels.transform.localPosition.z;
					print(""+BoxLevels.transform.localPosition.z);
					m = -3;
					print("" + BoxLevels.transform.localPosition.z);
					iTween.RotateTo(BoxLevels.gameObject,iTween.Hash("x",180, "time", 0.5,"delay", 0,"easetype", "easeInBack"));

					// The coroutine is started by its method name, and its 0.6 s wait lets the 0.5
					// s flip finish first.
					StartCoroutine("gotolevels");
				}
				 if(hit.transform.name=="BoxShop")
				{
					iTween.RotateTo(BoxShop.gameObject,iTween.Hash("x",180, "time", 0.5,"delay", 0,"easetype", "easeInBack"));
					StartCoroutine("gotoshop");
				}
				if(hit.transform.name=="BoxSettings")
				{
					iTween.RotateTo(BoxSettings.gameObject,iTween.Hash("x",180, "time", 0.5,"delay", 0,"easetype", "easeInBack"));
					StartCoroutine("gotosettings");
				}
				if(hit.transform.name=="BoxHome")
				{
					// Loads the menu scene at once, with no tween and without going through
					// Loading.
					Application.LoadLevel("menu");
				}
				if(hit.transform.name=="planeachivements")
				{
				}
				if(hit.transform.name=="planeleaderboard")
				{
				}
				if(hit.transform.name=="planefb")
				{

				}
				if(hit.transform.name=="planegoogle")
				{

				}
                if (signingoogle.HitTest(Input.mousePosition))
                {
                }
                if(hit.transform.name=="BoxMG")
				{
				}
			}
		}
	}
void MovementControl(Vector2 position)
	{
		if(signingoogle.GetScreenRect().Contains(position))
		{
		}
	}
}
