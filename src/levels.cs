/*
 * Draws a ten-button level grid with immediate-mode GUI and rebuilds every rectangle from the
 * current screen size on each OnGUI pass. Level 1 always loads. Every later button loads its scene
 * only when levelcompletecheck1 is at least that level's number.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	int levelcompletecheck1;
	// Use this for initialization
	void Start () {
		levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// Buttons are an eighth of the screen each way. Columns start at 1/6, 1/3 and 1/2 of the
		// width, and rows at 1/8, 1/3.5, 1/2.25 and 1/1.6 of the height; on 1280x800 that gives x
		// 213, 426, 640 and y 100, about 229, 356 and 500, with each button 160x100.
		Rect level_one= new Rect(Screen.width/6, Screen.height/8, Screen.width/8,Screen.height/8);
		Rect level_two= new Rect(Screen.width/3, Screen.height/8, Screen.width/8,Screen.height/8);
		Rect level_three= new Rect(Screen.width/2, Screen.height/8, Screen.width/8,Screen.height/8);
		Rect level_four=  new Rect(Screen.width/6, Screen.height/3.5f, Screen.width/8,Screen.height/8);
		Rect level_five=  new Rect(Screen.width/3, Screen.height/3.5f, Screen.width/8,Screen.height/8);
		Rect level_six= new Rect(Screen.width/2, Screen.height/3.5f, Screen.width/8,Screen.height/8);
		Rect level_seven=  new Rect(Screen.width/6, Screen.height/2.25f, Screen.width/8,Screen.height/8);
		Rect level_eight= new Rect(Screen.width/3, Screen.height/2.25f, Screen.width/8,Screen.height/8);
		Rect level_nine=  new Rect(Screen.width/2, Screen.height/2.25f , Screen.width/8,Screen.height/8);
		// The tenth button sits alone under the middle column.
		Rect level_ten=   new Rect(Screen.width/3, Screen.height/1.6f , Screen.width/8,Screen.height/8);
		
		
		// GUI.Button returns true only during the pass in which the click is released on it.
		if (GUI.Button(level_one,"LEVEL 1"))
		{
			Application.LoadLevel ("LEVEL1");
		}
		if(GUI.Button(level_two,"LEVEL 2"))
		{
			// The two tests together mean levelcompletecheck1 >= 2; for example, a value of 2
			// opens levels 1 and 2 but not 3.
			if(levelcompletecheck1> 1|| levelcompletecheck1 == 2)
		    	Application.LoadLevel ("LEVEL2");
		}

		if(GUI.Button(level_three,"LEVEL 3"))
		{
			if(levelcompletecheck1>2||levelcompletecheck1 == 3)
		    	Application.LoadLevel ("LEVEL3");
		}

		if(GUI.Button(level_four,"LEVEL 4"))
		{
			if(levelcompletecheck1>3||levelcompletecheck1 ==4)
		    	Application.LoadLevel ("LEVEL4");
		}

		if(GUI.Button(level_five,"LEVEL 5"))
		{
			if(levelcompletecheck1>4||levelcompletecheck1 == 5)
		    	Application.LoadLevel ("LEVEL5");
		}

		if(GUI.Button(level_six,"LEVEL 6"))
		{
			if(levelcompletecheck1 >5 ||levelcompletecheck1 == 6)
		    	Application.LoadLevel ("LEVEL6");
		}

		if(GUI.Button(level_seven,"LEVEL 7"))
		{
			if(levelcompletecheck1 >6||levelcompletecheck1 == 7)
		    	Application.LoadLevel ("LEVEL7");
		}

		if(GUI.Button(level_eight,"LEVEL 8"))
		{
			if(levelcompletecheck1 >7||levelcompletecheck1 == 8)
		    	Application.LoadLevel ("LEVEL8");
		}

		if(GUI.Button(level_nine,"LEVEL 9"))
		{
			if(levelcompletecheck1 >8||levelcompletecheck1 == 9)
		    	Application.LoadLevel ("LEVEL9");
		}

		if(GUI.Button(level_ten,"LEVEL 10"))
		{
			if(levelcompletecheck1 >9 ||levelcompletecheck1 == 10)
		    Application.LoadLevel ("LEVEL10");
		}

	}
}
