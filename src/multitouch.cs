/*
 * Turns touches, mouse holds and arrow keys into the static accelG and deAccelG pedal flags. Both
 * are cleared at the start of every Update and set again only while a pedal is held. Start sizes
 * the two pedal textures and hides NewPlayareabtns, so pedal touches do nothing until controls
 * becomes active.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
	

	public static bool accelG,deAccelG,gearG;
	public GUITexture Gbrake,GDrivee;
	GameObject gearsetup;
	public bool DriveBackwards,Drive;
	int  BTouchCount;
	bool Released;
	    
	
	public static GameObject controls;
	
		void MovementControl(Vector2 position)
	{
		
	if(controls.activeInHierarchy)
	{
		if(GDrivee.GetScreenRect().Contains(position))
	   {
			accelG = true;
		}
		
		if(Gbrake.GetScreenRect().Contains(position))
		{
			  deAccelG = true;
		} 
	
	    }
		
	}
	
	// Use this for initialization
	void Start () {
		
		

		gearG = false;


		GDrivee.pixelInset = new Rect(0,0,Screen.width/18,Screen.height/5.0f);
		Gbrake.pixelInset = new Rect(0,0,Screen.width/18,Screen.height/8.0f);
	 
			controls  =GameObject.Find("NewPlayareabtns"); controls.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Cleared first, so releasing a pedal stops it on the very next frame.
		accelG = false;
		deAccelG = false;
		
		
		Input.multiTouchEnabled = true;
		
				// Every touch is tested, so both pedals can be held at once.
				for(int i =0;i<Input.touchCount;i++)
		{
			MovementControl(Input.touches[i].position);
	
		}
				if(Input.GetMouseButton(0))
		{
			
			MovementControl(Input.mousePosition);
				
		}
				
			
					if(Input.GetKey(KeyCode.UpArrow)){
				accelG = true;
		}
		
		
		if(Input.GetKey(KeyCode.DownArrow)){
				deAccelG = true;
		}

	}
	
	void OnMouseDrag()
	{
		
	}
}
