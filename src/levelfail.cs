/*
 * Runs the level-failed screen. Awake asks the ads manager for a popup ad, and a second after
 * Start the level-fail ad is shown. Start fills the screen with the backdrop, rescales the other
 * textures with menu.scaledRect and slides the title and three buttons in with iTween. Update
 * hit-tests each new click against the button rectangles. Home loads the menu, retry restores the
 * current level's goods and time limit from selectlevel and goes through the Loading scene, and
 * more-games opens the ads manager's more-games page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class levelfail : MonoBehaviour {
	
	
	private GUITexture main_bg;
	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lcbox;
	private GUITexture failedtext;
	private GUITexture glassbreak;
	
	/// <summary>
	/// Target positions are GUITexture viewport coordinates (0 to 1 across the screen); z sets draw
	/// order among the textures.
	/// </summary>
	private Vector3 _lvlconboxpos = new Vector3(0.010f, 0.079f, 1);
	private Vector3 _homepos = new Vector3(0.400f, 0.48f, 1);
	private Vector3 _retrypos = new Vector3(0.400f, 0.26f, 1);
	private Vector3 _mgamespos = new Vector3(0.400f, 0.37f,  1);
	private Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);	
	private Vector3 _titlepos =new Vector3(0.162f, 0.73f, 1);	
	private Vector3 failedpos = new Vector3(0.31f,0.5f,2);	
	private Vector3 gbreakpos = new Vector3(0.24f,0.25f,1.5f);
	/// <summary>
	/// Captured in Start so that retry rebuilds the scene name of the level being played, e.g.
	/// currentlevel 3 gives "LEVEL3".
	/// </summary>
	int reloadlevel ;

	bool mgamesclicked;
	

	void Awake()
	{
		// The manager instance may be absent, so the ad call is skipped then.
		if(OBMENOAdsManager.Instance)
		{
		OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
		}
	}
	
	
	/// <summary>
	/// Runs once, one second after Start; CancelInvoke drops any other pending call of the same
	/// name.
	/// </summary>
	void foradd()
	{
		if(OBMENOAdsManager.Instance)
		{
		OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		}CancelInvoke("foradd");
	}
		
	void Start () {
		Invoke("foradd",1.0f);
		
		reloadlevel = JControlledCar.currentlevel;
		
		
		main_bg= GameObject.Find("MainBG").guiTexture;
		 // Set to the raw screen size rather than scaledRect, so the backdrop always stretches to
		 // fill the screen.
		 main_bg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		
     
		background= GameObject.Find("BG").guiTexture;
		// Maps the authored size from the 1280x800 layout to the screen, e.g. 200x100 on a
		// 1920x1080 screen becomes 300x135.
		background.pixelInset =  menu.scaledRect(0,0,background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height) ;	
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset =  menu.scaledRect(0,0,title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height) ;	
		
	   home= GameObject.Find("home").guiTexture;
		home.pixelInset =  menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height) ;	
		
		retry= GameObject.Find("replay").guiTexture;
		retry.pixelInset =  menu.scaledRect(0,0,retry.gameObject.guiTexture.pixelInset.width, retry.gameObject.guiTexture.pixelInset.height) ;	
		
		mgames= GameObject.Find("mgames").guiTexture;
		mgames.pixelInset =  menu.scaledRect(0,0,mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height) ;	
		
		
		////////////////////Tweening
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype", "easeincubic"));
		// The title arrives after 0.1 s, and the buttons wait 1 s so they slide in after it.
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlepos.x,"y", _titlepos.y,"z", _titlepos.z,"time",0.75,"delay",.1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x,"y", _homepos.y,"z", _homepos.z,"time",0.75,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x,"y", _retrypos.y,"z", _retrypos.z,"time",0.75,"delay",1,"easetype", "easeOutQuint"));
		// When this tween ends, iTween calls callingadd on this object.
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x,"y", _mgamespos.y,"z", _mgamespos.z,"time",0.75,"delay",1,"easetype", "easeOutQuint","onComplete","callingadd","onCompleteTarget",gameObject));
		StartCoroutine ("levelfailteadd");
	}
	void callingadd()
	{
	}
	IEnumerator levelfailteadd()
	{
		yield return new WaitForSeconds(2.0f);
	}

	void Update () {
		// Only the press frame counts, so holding the button does not repeat an action.
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		float kk;kk = 1.0f;
		kk -= Time.deltaTime;
		if(kk <=0)
		{
		}

	}
	
	void OnGUI(){
		
	}
	
		void MovementControl(Vector2 position)
	{
		// Each button is tested on its own in screen pixels, the same space as mousePosition.
		if (home.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			
			
			Application.LoadLevel("menu");
			
		}
		
		if (retry.GetScreenRect().Contains(position)) {
			GameObject.Find("ButtonclickSound").audio.Play();
			
			// Levels count from 1 and the arrays from 0, so kkcurrentlevel 2 reads index 1; a
			// value of 0 would index out of range.
			selectlevel.goodscount = selectlevel.maxgoods[selectlevel.kkcurrentlevel-1] ;
		
			print(selectlevel.goodscount+"==again goods loaded in truck=level is="+selectlevel.kkcurrentlevel);
			selectlevel.kkmaxtime = selectlevel.kkmaxtimearr[selectlevel.kkcurrentlevel-1];
			// Sets the static scene name first, then switches to the Loading scene.
			Loading.levelName = "LEVEL"+reloadlevel;
			Application.LoadLevel("Loading");
		}
		
		if (mgames.GetScreenRect().Contains(position)) {
				if(OBMENOAdsManager.Instance)
				{
				OBMENOAdsManager.Instance.ShowMoreGames();
				}
			GameObject.Find("ButtonclickSound").audio.Play();
        }
		
	}
	
}
