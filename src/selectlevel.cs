/*
 * Runs the level selection screen. Start tweens the home and title GUITextures in and hides the
 * lock icons of unlocked levels. A left click either goes back to the menu through the home button
 * or, via a raycast, opens a level whose number is within the saved LevelsUnlocked count. Choosing
 * a level sets the static goodscount, kkmaxtime, kkcurrentlevel and kklevelname, then loads
 * Loading with TruckSelection as the target. OnGUI draws next and previous buttons that slide the
 * Bikes object in steps of 27 units.
 */
using UnityEngine;
public class selectlevel : MonoBehaviour {
	
	public int p,q,r,s;
	GUITexture dummymenu;
	int increase=27;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
    public GameObject Bikes;
	private int clickCount;
	public static string kklevelname;
	int totalBikes=4 ;	
	private float[] num = new float[5];

	Vector3 _inithomepos = new Vector3(.37f,-.5f,1);
	Vector3 _homepos = new Vector3(.4f,.04f,1);
	Vector3 _inittitlepos = new Vector3(.12f,1.74f,0);
	Vector3 _titlepos = new Vector3(.12f,.8f,0);
	
	GUITexture home;
	GUITexture title;

	public static int goodscount;
	public string selectedCar;
	public Color selectedOverColor;
	/// <summary>
	/// Per-level tables, indexed by level number minus one. Each has 15 entries, and this screen
	/// reaches only the first ten.
	/// </summary>
	public static int[] maxgoods = new int[15]{7,8,4,8,14,8,1,8,8,8,1,8,8,8,20};
	public static int[] mingoods = new int[15]{4,3,1,6,5,4,1,6,8,8,1,6,8,8,15};
	public static int[] kkmaxtimearr = new int[15]{150,180,120,180,120,120,120,180,180,180,120,90,180,120,360};
	private int[] numbers = new int[13]{1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000};
	public static int kkmaxtime = 120;
	public static int kkcurrentlevel = 1;
	  public GUIStyle prev;
    public  GUIStyle next;

    /// <summary>
    /// Reference resolution for setGUIScale: the OnGUI rectangles are written in 1280 by 800
    /// coordinates.
    /// </summary>
    private static float SCREEN_WIDTH = 1280;
    private static float SCREEN_HEIGHT = 800;
    private static Vector3 Vec3;

	// Use this for initialization
	void Start () 
	{
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}	
		
        home = GameObject.Find("home").guiTexture;
        home.transform.position = _inithomepos;
        home.pixelInset = menu.scaledRect(0, 0, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);
        iTween.MoveTo(home.gameObject, iTween.Hash("z", _homepos.z, "x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));

        title = GameObject.Find("title").guiTexture;
        title.transform.position = _inittitlepos;
        title.pixelInset = menu.scaledRect(0, 0, title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);
        iTween.MoveTo(title.gameObject, iTween.Hash("z", _titlepos.z, "x", _titlepos.x, "y", _titlepos.y, "time", 0.5, "delay", 0.1f, "easetype", "easeOutQuint"));
		checklocks();

	}

	void Update() 
	{
		if(Input.GetMouseButtonDown(0))
			MovementControl(Input.mousePosition);
	}
	
	void loadGame(string levelName)
	{     
		kklevelname=levelName;
		MonoBehaviour.print(goodscount+"=goods in ="+"current level is =="+kkcurrentlevel);
        // Level 3 reads index 2, giving goodscount = 4 and kkmaxtime = 120. The print above still
        // shows the previous goodscount.
        goodscount = maxgoods[kkcurrentlevel - 1];
		kkmaxtime =kkmaxtimearr[kkcurrentlevel -1 ];
        MonoBehaviour.print(goodscount+"==goods count");
		Loading.levelName = "TruckSelection";
		Application.LoadLevel ("Loading");
	}

	void MovementControl(Vector2 position)
	{
		ray=Camera.main.ScreenPointToRay(Input.mousePosition); 
		if(home.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		// No distance is given, so the ray has no length limit. level1 needs no unlock, and levelN
		// needs a LevelsUnlocked value of at least N. GetInt returns 0 when the key is missing,
		// which leaves only level1 open.
		if(Physics.Raycast(ray,out hit))
		{
			if(hit.transform.name=="level1")
			{kkcurrentlevel=1;loadGame("LEVEL1");}
			if(hit.transform.name=="level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2)
			{kkcurrentlevel=2;loadGame("LEVEL2");}
			if(hit.transform.name=="level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3)
			{kkcurrentlevel=3;loadGame("LEVEL3");}
			if(hit.transform.name=="level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4)
			{kkcurrentlevel=4;loadGame("LEVEL4");}
			if(hit.transform.name=="level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5)
			{kkcurrentlevel=5;loadGame("LEVEL5");}
			if(hit.transform.name=="level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6)
			{kkcurrentlevel=6;loadGame("LEVEL6");}
			if(hit.transform.name=="level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7)
			{kkcurrentlevel=7;loadGame("LEVEL7");}
			if(hit.transform.name=="level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8)
			{kkcurrentlevel=8;loadGame("LEVEL8");}
			if(hit.transform.name=="level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9)
			{kkcurrentlevel=9;loadGame("LEVEL9");}
			if(hit.transform.name=="level10"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10)
			{kkcurrentlevel=10;loadGame("LEVEL10");}
		}
	}

    public  static void setGUIScale() //for setting scaled GUIs
    {
        // The screen size is divided by the 1280 by 800 reference. A 1920 by 1080 screen scales
        // the GUI by 1.5 and 1.35, so the next button's x of 1133 lands at 1699.5.
        Vec3 = new Vector3(Screen.width / SCREEN_WIDTH, Screen.height / SCREEN_HEIGHT, 1);
        GUI.matrix = Matrix4x4.Scale(Vec3);
    }

	void checklocks ()
	{
		// GameObject.Find finds only active objects, so every lock must be active at scene start,
		// or the matching SetActive below throws once that level is unlocked.
		GameObject lock2 = GameObject.Find ("lock2");
		GameObject lock3 = GameObject.Find ("lock3");
		GameObject lock4 = GameObject.Find ("lock4");
		GameObject lock5 = GameObject.Find ("lock5");
		GameObject lock6 = GameObject.Find ("lock6");
		GameObject lock7 = GameObject.Find ("lock7");
		GameObject lock8 = GameObject.Find ("lock8");
		GameObject lock9 = GameObject.Find ("lock9");
		GameObject lock10 = GameObject.Find ("lock10");



		// With LevelsUnlocked at 4, lock2 to lock4 are hidden and lock5 to lock10 stay shown.
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2) {
			lock2.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3) {
			lock3.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4) {
			lock4.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5) {
			lock5.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6) {
			lock6.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7) {
			lock7.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8) {
			lock8.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9) {
			lock9.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10) {
			lock10.gameObject.SetActive (false);
				}
	}
    void OnGUI()
    {
        selectlevel.setGUIScale();
        // totalBikes - 1 is 3, so the next button is drawn only while clickCount is 0, 1 or 2.
        if (clickCount < totalBikes - 1)
        {
            if (GUI.Button(new Rect(1133, 338 + q, 109, 229), string.Empty, next))
            {
                GameObject.Find("ButtonclickSound").audio.Play();
                clickCount = ++clickCount;
                // Each press moves Bikes to clickCount * -27. From x 0, clickCount becomes 1 and
                // the target is -27; later presses give -54 and then -81, after which the next
                // button is hidden. Whenever Bikes is at x 0, the count is set back to 1.
                if (Bikes.transform.position.x == 0)
                {
                    clickCount = 1;
                }
                if (Bikes.transform.position.x != -300)
                {
                    iTween.MoveTo(Bikes, iTween.Hash("x", (clickCount * -increase), "time", 0.5f));
                }
                else
                {

                }
            }
        }
        // The && short-circuits, so the previous button is neither drawn nor clickable while
        // clickCount is 0.
        if (clickCount > 0 && GUI.Button(new Rect(29, 338 + s, 109, 229), "\t", prev))
        {
            GameObject.Find("ButtonclickSound").audio.Play();
            if (Bikes.transform.position.x != 0)
            {
                --clickCount;
                // When clickCount drops to 0, Bikes goes back to x 0. Otherwise the target is 27
                // to the right of its current x: from -54 with clickCount 2, it moves to -27 with
                // clickCount 1.
                if (clickCount < 1)
                {
                    iTween.MoveTo(Bikes, iTween.Hash("x", (clickCount * increase), "time", 0.5));
                }
                else
                {
                    iTween.MoveTo(Bikes, iTween.Hash("x", (Bikes.transform.position.x + increase), "time", 0.5f));
                }
            }
        }
	}
}
