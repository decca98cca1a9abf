/*
 * Builds and runs a store screen. Start finds the scene's GUI textures by object name, sizes them,
 * hides the lock overlays whose unlocks are already recorded in PlayerPrefs, and then slides
 * everything into place with iTween. Update passes the position of each left mouse press to
 * MovementControl, which hit-tests the buttons. The home button plays the click sound and loads
 * the menu scene. A tap on a visible lock plays the click sound and sets onTimeclick, which then
 * blocks further lock taps.
 */
using System;
using UnityEngine;

public class Store : MonoBehaviour 
{
	GUITexture main_bg;
	GUITexture background;
	GUITexture home;
	GUITexture moregames;
	GUITexture storetitle;
	GUITexture next;
	GUITexture noads, trucks, levels;
	GUITexture lockTex1, lockTex2, lockTex3;
	int nextlevel;

	/// <summary>
	/// Only Start clears this flag. After the first tap on any visible lock, every later lock tap
	/// is ignored until the component starts again.
	/// </summary>
	bool onTimeclick;
	bool mgamesclicked;



	/// <summary>
	/// The title starts at viewport x -1.5, far left of the visible 0..1 range. The tween in Start
	/// slides it to x 0.41.
	/// </summary>
	private Vector3 _inittitlepos = new Vector3(-1.5f, 0.78f, 0);
	private Vector3 _titlePos = new Vector3(0.41f, 0.78f, 1);
	private Vector3 _homepos = new Vector3(0.09f, 0.03f, 1);
	private Vector3 _MGpos = new Vector3(0.63f, 0.03f, 1);
	private Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
	/// <summary>
	/// For GUI elements, a larger z draws in front. The locks at 1.3 cover the panels at 1, and the
	/// no-ads panel at 1.2 sits above its neighbours.
	/// </summary>
	private Vector3 _noadspos = new Vector3(0.065f, 0.36f, 1.2f);
	private Vector3 _truckspos = new Vector3(0.365f, 0.36f, 1);
	private Vector3 _levelspos = new Vector3(0.66f, 0.36f, 1);
	/// <summary>
	/// Each lock is placed 0.08 right of a panel's x and 0.05 below the panels' shared y of 0.36.
	/// For example, 0.365 + 0.08 gives 0.445.
	/// </summary>
	private Vector3 _lock1pos = new Vector3(0.445f, 0.31f, 1.3f);
	private Vector3 _lock2pos = new Vector3(0.145f, 0.31f, 1.3f);
	private Vector3 _lock3pos = new Vector3(0.735f, 0.31f, 1.3f);
	
	void Start() 
	{
		string key = "YOUR_LICENSE_KEY";
		
		onTimeclick = false;
		string[] products = new string[] {"com.obrono.hillclimbtransport.noads", "com.obrono.hillclimbtransport.unlockalltrucks", "com.obrono.hillclimbtransport.unlockalltrucksandlevels" };
		
		main_bg = GameObject.Find("MainBG").guiTexture;
		// The main background uses the raw screen size so it fills any resolution. Every other
		// texture goes through menu.scaledRect.
		main_bg.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		
		storetitle = GameObject.Find("storetitle").guiTexture;
		storetitle.transform.position = _inittitlepos;
		// The width and height come from the inset set in the scene, read before it is
		// overwritten. Offset 0,0 anchors the scaled texture at its transform position.
		storetitle.pixelInset = menu.scaledRect(0,0,storetitle.gameObject.guiTexture.pixelInset.width,storetitle.gameObject.guiTexture.pixelInset.height);
		
		background = GameObject.Find("BG").guiTexture;
		background.pixelInset = menu.scaledRect(0,0,background.gameObject.guiTexture.pixelInset.width,background.gameObject.guiTexture.pixelInset.height);
		
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height);

		moregames = GameObject.Find("moregames").guiTexture;
		moregames.pixelInset = menu.scaledRect(0,0,moregames.gameObject.guiTexture.pixelInset.width,moregames.gameObject.guiTexture.pixelInset.height);
		
	
		trucks = GameObject.Find("trucks").guiTexture;
		trucks.pixelInset = menu.scaledRect(0,0,trucks.gameObject.guiTexture.pixelInset.width,trucks.gameObject.guiTexture.pixelInset.height);
		
		levels = GameObject.Find("levels").guiTexture;
		levels.pixelInset = menu.scaledRect(0,0,levels.gameObject.guiTexture.pixelInset.width,levels.gameObject.guiTexture.pixelInset.height);

		noads = GameObject.Find("Noads").guiTexture;
		noads.pixelInset = menu.scaledRect(0,0,noads.gameObject.guiTexture.pixelInset.width,noads.gameObject.guiTexture.pixelInset.height);
		
		//AD BLOCK LOCK//
		lockTex1 = GameObject.Find("lock1").guiTexture;
		lockTex1.pixelInset = menu.scaledRect(0,0,lockTex1.gameObject.guiTexture.pixelInset.width,lockTex1.gameObject.guiTexture.pixelInset.height);
		
		lockTex2 = GameObject.Find("lock2").guiTexture;
		lockTex2.pixelInset = menu.scaledRect(0,0,lockTex2.gameObject.guiTexture.pixelInset.width,lockTex2.gameObject.guiTexture.pixelInset.height);

		lockTex3 = GameObject.Find("lock3").guiTexture;
		lockTex3.pixelInset = menu.scaledRect(0,0,lockTex3.gameObject.guiTexture.pixelInset.width,lockTex3.gameObject.guiTexture.pixelInset.height);

		// This call must come after all three lock lookups, because checkLocks dereferences those
		// fields.
		checkLocks();
		
		//Animation//
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.0f, "easetype", "easeincubic"));
		iTween.MoveTo(storetitle.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y,        "z", _titlePos.z, "time", 0.5f, "delay", 0.0f, "easetype", "easeOutQuint")); // to fade in title
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "z", _homepos.z, "time", 0.5f, "delay", 1.5f, "easetype", "easeOutQuint")); // to fade in home button
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _MGpos.x, "y", _MGpos.y,    "z", _MGpos.z, "time", 0.5f, "delay", 1.5f, "easetype", "easeOutQuint"));
		iTween.MoveTo(trucks.gameObject, iTween.Hash("x", _truckspos.x, "y", _truckspos.y,    "z", _truckspos.z, "time", 0.75f, "delay", 0.5f, "easetype", "easeOutQuint"));
		iTween.MoveTo(levels.gameObject, iTween.Hash("x", _levelspos.x, "y", _levelspos.y,    "z", _levelspos.z, "time", 0.75f, "delay", 0.5f, "easetype", "easeOutQuint"));
		iTween.MoveTo(noads.gameObject, iTween.Hash("x", _noadspos.x, "y", _noadspos.y,    "z", _noadspos.z, "time", 0.75f, "delay", 0.5f, "easetype", "easeOutQuint"));
		iTween.MoveTo(lockTex1.gameObject, iTween.Hash("x", _lock1pos.x, "y", _lock1pos.y, "z", _lock1pos.z, "time", 0.75f, "delay", 1f, "easetype", "easeOutQuint"));
		iTween.MoveTo(lockTex2.gameObject, iTween.Hash("x", _lock2pos.x, "y", _lock2pos.y, "z", _lock2pos.z, "time", 0.75f, "delay", 1f, "easetype", "easeOutQuint"));
		iTween.MoveTo(lockTex3.gameObject, iTween.Hash("x", _lock3pos.x, "y", _lock3pos.y, "z", _lock3pos.z, "time", 0.75f, "delay", 1f, "easetype", "easeOutQuint"));

	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	void OnDisable()
	{
		
	}
	
	private void MovementControl(Vector2 position)
	{
		
		// These checks are separate ifs, not else-if. A point inside several overlapping
		// rectangles triggers each matching branch.
		if(home.GetScreenRect().Contains(position)) 
		{
			
			GameObject.Find("ButtonclickSound").audio.Play();                         // buttonclicsound
			Application.LoadLevel("menu");
		}
		
		
		
		// The activeInHierarchy test means a lock hidden by checkLocks never responds, even when
		// the point falls inside its rectangle.
		if(lockTex2.GetScreenRect().Contains(position) && !onTimeclick && lockTex2.gameObject.activeInHierarchy){
			GameObject.Find("ButtonclickSound").audio.Play();
			onTimeclick = true;
		}
		
		if(lockTex1.GetScreenRect().Contains(position) && !onTimeclick && lockTex1.gameObject.activeInHierarchy){
			GameObject.Find("ButtonclickSound").audio.Play();
			onTimeclick = true;
		}

		
		if(lockTex3.GetScreenRect().Contains(position) && !onTimeclick && lockTex3.gameObject.activeInHierarchy){
			GameObject.Find("ButtonclickSound").audio.Play();
			onTimeclick = true;
		}
		
		if(moregames.GetScreenRect().Contains(position)) 
		{
		}
		
	}
	
	void checkLocks() 
	{
		// GetString returns an empty string for a missing key, so a purchase that was never
		// recorded keeps the lock. The bare lockTex1 test is false for a null or destroyed
		// texture.
		if ((PlayerPrefs.GetString (gameEnum.NoAds) == "true" ) && lockTex1) 
		{
			lockTex1.gameObject.SetActive(false);		
		}
		// This lock hides only when all six flags, Truck2 through Truck7, are exactly "true". Any
		// other string keeps it visible.
		if ( (PlayerPrefs.GetString (gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck5UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck6UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck7UnLocked) == "true") && lockTex2) 
		{
			lockTex2.gameObject.SetActive(false);		
		}
		// This lock needs the same six truck flags plus LevelsUnlocked of at least 15. GetInt
		// returns 0 when the key is missing. For example, with 14 levels and all trucks unlocked,
		// lockTex2 hides but lockTex3 stays.
		if ( (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 15 && PlayerPrefs.GetString (gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck5UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck6UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck7UnLocked) == "true") && lockTex3) 
		{
			lockTex3.gameObject.SetActive(false);		
		}
	}
	void queryInventoryFailedEvent(string error) 
	{
	}
}
