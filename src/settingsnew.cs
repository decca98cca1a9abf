/*
 * Sets up the settings screen and handles its buttons. Start stretches the main background to full
 * screen and scales the other textures through menu.scaledRect; the share and gplus buttons use
 * their own size rules. It then slides each element to its target position with staggered iTween
 * moves. Update forwards each mouse press to MovementControl, which hit-tests the press against
 * the home, more-games and share buttons.
 */
using System;
using UnityEngine;

public class settingsnew : MonoBehaviour
{
	private void Start()
	{
		this.main_bg = GameObject.Find("MainBG").guiTexture;
		this.main_bg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.background = GameObject.Find("BG").guiTexture;
		// menu.scaledRect takes the texture's authored inset size, so each element keeps its
		// designed proportions on other resolutions.
		this.background.pixelInset = menu.scaledRect(0f, 0f, this.background.gameObject.guiTexture.pixelInset.width, this.background.gameObject.guiTexture.pixelInset.height);
		this.timuzlogo = GameObject.Find("timuzlogo").guiTexture;
		this.timuzlogo.pixelInset = menu.scaledRect(0f, 0f, this.timuzlogo.gameObject.guiTexture.pixelInset.width, this.timuzlogo.gameObject.guiTexture.pixelInset.height);
		this.title = GameObject.Find("title").guiTexture;
		this.title.pixelInset = menu.scaledRect(0f, 0f, this.title.gameObject.guiTexture.pixelInset.width, this.title.gameObject.guiTexture.pixelInset.height);
		this.mute = GameObject.Find("mute").guiTexture;
		this.mute.pixelInset = menu.scaledRect(0f, 0f, this.mute.gameObject.guiTexture.pixelInset.width, this.mute.gameObject.guiTexture.pixelInset.height);
		this.home = GameObject.Find("home").guiTexture;
		this.home.pixelInset = menu.scaledRect(0f, 0f, this.home.gameObject.guiTexture.pixelInset.width, this.home.gameObject.guiTexture.pixelInset.height);
		this.facebook = GameObject.Find("fb").guiTexture;
		guiControl.buttoncalculations(this.facebook.gameObject.guiTexture.pixelInset.width, this.facebook.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		this.facebook.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		this.mgames = GameObject.Find("mgames").guiTexture;
		this.mgames.pixelInset = menu.scaledRect(0f, 0f, this.mgames.gameObject.guiTexture.pixelInset.width, this.mgames.gameObject.guiTexture.pixelInset.height);
		this.promocode = GameObject.Find("promocode").guiTexture;
		this.promocode.pixelInset = menu.scaledRect(0f, 0f, this.promocode.gameObject.guiTexture.pixelInset.width, this.promocode.gameObject.guiTexture.pixelInset.height);
		this.gplus = GameObject.Find("gplus").guiTexture;
		// gplus is sized straight from screen width, at 1/13 by 1/14 of it, and ignores its
		// authored size.
		this.gplus.pixelInset = new Rect(0f, 0f, Screen.width / 13, Screen.width / 14);
		// The targets are the _…pos fields, in GUITexture viewport units from 0 to 1. The logo
		// moves first at 0.5 s, most buttons at 1 s, and the title last at 1.3 s.
		iTween.MoveTo(this.title.gameObject, iTween.Hash("x", this._titlePos.x, "y", this._titlePos.y, "time", 0.5, "delay", 1.3));
		iTween.MoveTo(this.timuzlogo.gameObject, iTween.Hash("x", this._logopos.x, "y", this._logopos.y, "z", this._logopos.z, "time", 0.5, "delay", 0.5));
		iTween.MoveTo(this.home.gameObject, iTween.Hash("x", this._homepos.x, "y", this._homepos.y, "z", this._homepos.z, "time", 0.5, "delay", 1));
		iTween.MoveTo(this.facebook.gameObject, iTween.Hash("x", this._fbpos.x, "y", this._fbpos.y, "z", this._fbpos.z, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(this.mgames.gameObject, iTween.Hash("x", this._mgamespos.x, "y", this._mgamespos.y, "z", this._mgamespos.z, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(this.promocode.gameObject, iTween.Hash("x", this._promocodepos.x, "y", this._promocodepos.y, "z", this._promocodepos.z, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(this.mute.gameObject, iTween.Hash("x", this._mutepos.x, "y", this._mutepos.y, "z", this._mutepos.z, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(this.gplus.gameObject, iTween.Hash("x", this._gpluspos.x, "y", this._gpluspos.y, "z", this._gpluspos.z, "time", 1, "delay", 1));
	}

	private void fbShareSuccess()
	{
		Debug.Log("Shared Successfully");
	}

	private void Update()
	{
		// Only the frame the left button or first touch goes down is checked, so holding does not
		// repeat the action.
		if (Input.GetMouseButtonDown(0))
		{
			this.MovementControl(Input.mousePosition);
		}
	}

	/// <summary>
	/// Input.mousePosition and GetScreenRect both use pixel coordinates with the origin at the
	/// bottom left, so they are compared without conversion.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		// The checks are independent ifs, so overlapping buttons would each react to one press.
		// Home plays the click sound before loading the "menu" scene.
		if (this.home.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		if (this.mgames.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
		}
		if (this.facebook.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			print("Can Share now");
		}
	}

	private GUITexture main_bg;

	private GUITexture background;

	private GUITexture home;

	private GUITexture facebook;

	private GUITexture timuzlogo;

	private GUITexture mute;

	private GUITexture title;

	private GUITexture mgames;

	private GUITexture promocode;

	private GUITexture gplus;

	private float buttonwidth;

	private float buttonheight;

	private float pageres;

	private float minscreen;

	/// <summary>
	/// The x and y values are viewport fractions; z orders overlapping GUITextures.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.4f, 0.785f, 1f);

	private Vector3 _inittitlepos = new Vector3(-0.4f, 0.785f, 0f);

	private Vector3 _homepos = new Vector3(0.85f, 0.82f, 1f);

	private Vector3 _gpluspos = new Vector3(0.06f, 0.3f, 1f);

	private Vector3 _mgamespos = new Vector3(0.67f, 0.03f, 1f);

	private Vector3 _promocodepos = new Vector3(0.36f, 0.03f, 1f);

	private Vector3 _mutepos = new Vector3(0.05f, 0.03f, 1f);

	private Vector3 _fbpos = new Vector3(0.1f, 0.45f, 1f);

	private Vector3 _logopos = new Vector3(0.07f, 0.25f, 2f);

	public static bool mgamesclicked;
}
