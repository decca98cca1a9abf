/*
 * Runs the main menu. Awake asks for a popup ad; Start shows the menu ad, counts the visit, sizes
 * the background, hill-climb art, start, Google and more-games textures to the screen, and slides
 * them in on staggered iTween delays. Update hit-tests mouse presses against button rectangles:
 * start opens the level-select scene and more-games opens the ads manager's page. The static
 * scaledRect is shared with other screens to map sizes authored for 1280x800 onto the real screen.
 */
using UnityEngine;
using System.Collections;


public class menu : MonoBehaviour
{
	
	
	private GameObject menuBg;
	
	private GUITexture newstart;
	private GUITexture title;
	private GUITexture playBtn;
	private GUITexture lBoard;
	private GUITexture achivements;
	private GUITexture google;
	private GUITexture menu_hillclimb;
	private GUITexture menu_transport;
	private GUITexture menu_3d;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	
	private GUITexture moregames;
	
	private GUITexture vehicletruck;
	

	private GUITexture buypro;
	private GUITexture dummymenu;
	private GUITexture menu_bg;
	private GUITexture soldier;
	bool mgamesclicked,rateUsclicked;

	
	float buttonwidth, buttonheight;
	float pageres;
	float minscreen;
	
	/// <summary>
	/// Static, so the count survives scene loads; it rises by one on each Start, that is, each menu
	/// visit.
	/// </summary>
	public static int showedtimes = 0;
	
	float y;
	public Color selectedOverColor;
	public GUIStyle mgames;
	GameObject tweenObject;
	
	/// <summary>
	/// Viewport coordinates from 0 to 1; a z of 0 or 1 sets the draw order.
	/// </summary>
	private Vector3 _playPos = new Vector3( 0.7f,0.42f,0);
	private Vector3 _mGamesPos = new Vector3 (0.4f,0.05f,0);
	private Vector3 _startpos = new Vector3 (0.4f,0.17f,0);
	private Vector3 _achivementsPos = new Vector3 (0.755f,0.015f,0);
	private Vector3 _lBoardsPos = new Vector3 (0.855f,0.015f,0);
	private Vector3 _googlePos = new Vector3 (0.7f,0.02f,0);
	private Vector3 _3dpos = new Vector3(0.44f,0.53f,0);
	private Vector3 _hillpos = new Vector3 (0.350f,0.32f,0);
	private Vector3 _transpos = new Vector3 (0.2f,0.75f,0);
	private Vector3 _buypropos = new Vector3 (0.76f,0.45f,1);
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	
		
	/// <summary>
	/// Reference resolution that every scaledRect input is authored against.
	/// </summary>
	private static float customWidth = 1280f;
	private static float customHeight = 800f;
	
	 static Rect returnRect;
	/// <summary>
	/// Each axis scales on its own, so the aspect ratio follows the screen: a width of 100 on a
	/// 2560-wide screen becomes 200, and a height of 80 on a 1600-high screen becomes 160.
	/// </summary>
	public static Rect scaledRect(float x, float y, float width, float height){
		x = x * Screen.width / customWidth;
		y = y * Screen.height / customHeight;
		width = width * Screen.width / customWidth;
		height = height * Screen.height / customHeight;
		// Rect is a struct, so callers get their own copy even though the result goes through one
		// static field.
		returnRect = new Rect(x, y, width, height);
		return returnRect;
	}
	
	void Awake()
	{
		if(OBMENOAdsManager.Instance)
		{
		OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);
		}
	}
		
	void Start()
	{
		if(OBMENOAdsManager.Instance)
		{
		OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
		
		showedtimes++;
		menu_bg = GameObject.Find("menu_bg").guiTexture ;
		menu_bg.pixelInset = new Rect(0,0,Screen.width,Screen.height) ;
		
		menu_hillclimb = GameObject.Find("menu_hillclimb").guiTexture ;
		
		// Reads the authored inset size before overwriting it; the inset origin is reset to 0,0,
		// so the transform position alone places the texture.
		menu_hillclimb.pixelInset = scaledRect(0,0,menu_hillclimb.gameObject.guiTexture.pixelInset.width, menu_hillclimb.gameObject.guiTexture.pixelInset.height) ;
	
		newstart = GameObject.Find("newStart").guiTexture ;
		newstart.pixelInset = scaledRect(0,0,newstart.gameObject.guiTexture.pixelInset.width, newstart.gameObject.guiTexture.pixelInset.height);	

		google = GameObject.Find("Google").guiTexture ;		
		// The Google button is sized through guiControl against 1280 and 480. Its width and height
		// are both Screen.width divided by the values buttoncalculations leaves in ydashval and
		// zval.
		guiControl.buttoncalculations(google.gameObject.guiTexture.pixelInset.width,google.gameObject.guiTexture.pixelInset.height,1280,480);
		google.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);	

		moregames = GameObject.Find("moregames").guiTexture ;
		moregames.pixelInset = scaledRect(0,0,moregames.gameObject.guiTexture.pixelInset.width, moregames.gameObject.guiTexture.pixelInset.height);	

		// Delays stagger the entrance: hill art at 0.5 s, start at 1.5 s, more-games at 1.7 s,
		// Google at 2 s. The last two tweens give no z and keep their current depth.
		iTween.MoveTo(menu_hillclimb.gameObject, iTween.Hash("x", _hillpos.x,"y", _hillpos.y,"z", _hillpos.z,"time",0.5,"delay",0.5));
		iTween.MoveTo(newstart.gameObject, iTween.Hash("x", _startpos.x,"y",_startpos.y,"z", _startpos.z,"time",0.3,"delay",1.5));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _mGamesPos.x , "y",_mGamesPos.y,"time",0.3,"delay",1.7));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlePos.x , "y",_googlePos.y,"time",0.5,"delay",2));
		checklogin();
		
	}
	void callingadd()
	{
	}
	

	void OnDisable()
	{
		
	}
	
	void checklogin()
	{
	
	}
	void authenticationSucceededEvent(string param){
		
        Debug.Log("authenticationSucceededEvent: " + param);
        // After a successful sign-in, the Google button shows the GsignedIn texture.
        google.guiTexture.texture = GsignedIn;
		checklogin();
	}

	public void showChartBoost()
	{
	}
	
	void Update()
	{	
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray,out hit,100.0f)) {
				
				
			}
			
			MovementControl(Input.mousePosition);
		}
		
		checklogin();
	}
	
	void MovementControl(Vector2 position)
	{
		
		// The rectangle is in screen pixels, the same space as mousePosition.
		if (newstart.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("levelselectionpage");
		}
		
		if (google.GetScreenRect().Contains(position)) {
			
		}

		if (moregames.GetScreenRect().Contains(position)) {
				if(OBMENOAdsManager.Instance)
				{
				OBMENOAdsManager.Instance.ShowMoreGames();
				}
				GameObject.Find("ButtonclickSound").audio.Play();

		}
		
	}
	
	bool nowShowBtn;
	void OnGUI()
	{
		// OnGUI can run several times per frame, and every pass starts another showBtn; each
		// coroutine sets nowShowBtn 1.5 s after it starts.
		StartCoroutine( showBtn());
		if(nowShowBtn)
		{
		
		}
		
		
	}
	
	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn = true;
	}
}
