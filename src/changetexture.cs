/*
 * Drives a two-position gear lever from vertical drags on the gearset GUITexture. Touches that hit
 * gearset store the press point in pos1 and the latest point in pos2, and mouse presses on this
 * object set the same two fields through OnMouseDown and OnMouseUp. Update compares the two
 * points. It then swaps gear between the "Down" and "Up" textures, moves its inset low or high
 * inside gearset, and sets the static swipegear flag (true for down) for other scripts to read.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	
	public GameObject gear;
	public GUITexture gearset;
	
	bool isclicked;
	bool isdown;
	bool isright;
	bool isup;
    public static bool swipegear = false;
	
	public static bool park;
	static bool yesornot;
	
	Vector2 pos1 = new  Vector2(0, 0), pos2 = new Vector2(0, 0);
	
    void Start () {

        Input.multiTouchEnabled = true;
        gear.AddComponent<GUITexture>().texture = Resources.Load("Up") as Texture2D;
        // Screen.width is an int, so Screen.width / 16 truncates. On a 1280-wide screen gearset
        // gets an inset of 80 by 284.4, and the next line gives gear 85 by 45 at y = 284.4 / 1.5 =
        // 189.6.
        gearset.guiTexture.pixelInset = new Rect(4.51f, 0f, Screen.width / 16, Screen.width / 4.5f);
        gear.guiTexture.pixelInset = new Rect(gearset.pixelInset.width/8f, gearset.pixelInset.height/1.5f, Screen.width / 15, Screen.width / 28);
        // Static fields keep their values across scene loads, so both flags are cleared on each
        // start.
        swipegear = false;
        park = false;
	}

    void Update()
    {

        // pos1 and pos2 keep their values after a touch or click ends. Once a drag has gone more
        // than 75 px down or 80 px up, these checks apply the same gear again on every frame until
        // a new press resets both points.
        if (pos1.y - pos2.y > 75 && !isright)
        {
            gear.guiTexture.texture = Resources.Load("Down") as Texture2D;
            gear.guiTexture.pixelInset = new Rect(gearset.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height / 4f, Screen.width / 15, Screen.width / 28);
            isdown = true;
            isup = false;
            swipegear = true;
        }
        if (pos1.y - pos2.y < -80 && !isright)
        {
            gear.guiTexture.texture = Resources.Load("Up") as Texture2D;
            gear.guiTexture.pixelInset = new Rect(gearset.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height / 1.5f, Screen.width / 15, Screen.width / 28);
            isup = true;
            isdown = false;
            swipegear = false;

        }

        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (gearset.HitTest(Input.GetTouch(i).position))
                {
                    MonoBehaviour.print("change gear....");

                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        pos1 = Input.GetTouch(i).position;
                        pos2 = Input.GetTouch(i).position;
                        MonoBehaviour.print("change gear....");
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    {
                        pos2 = Input.GetTouch(i).position;

                        // Screen y grows upward, so pos1.y minus the current y is positive for a
                        // downward drag. A 3 px move either way is enough to switch while the
                        // finger is still moving.
                        if (pos1.y - Input.GetTouch(i).position.y >= 3)
                        {
                            gear.guiTexture.texture = Resources.Load("Down") as Texture2D;
                            // This runs before the inset is replaced, so guiControl's shared
                            // values reflect gear's previous size.
                            guiControl.buttoncalculations(gear.gameObject.guiTexture.pixelInset.width, gear.gameObject.guiTexture.pixelInset.height,1280, 480);
                            gear.guiTexture.pixelInset = new Rect(gearset.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height / 4f, Screen.width / 15, Screen.width / 28);
                            isdown = true;
                            isup = false;
                            swipegear = true;
                        }
                        if (pos1.y - Input.GetTouch(i).position.y <= -3)
                        {
                            gear.guiTexture.texture = Resources.Load("Up") as Texture2D;
                            gear.guiTexture.pixelInset = new Rect(gearset.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height / 1.5f, Screen.width / 15, Screen.width / 28);
                            isup = true;
                            isdown = false;
                            swipegear = false;
                        }

                    }

                }
            }
        }
    }
	
void OnMouseDown()
	{
		isclicked=true;
		pos1=Input.mousePosition;
		pos2=Input.mousePosition;
	}
void OnMouseUp()
	{
		isclicked=false;
		pos2=Input.mousePosition;
	}
	
	void OnGUI()
	{
	for(int i = 0; i < Input.touchCount; i++) {
		}
	}
}
