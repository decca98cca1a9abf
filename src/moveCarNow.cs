/*
 * When an object named COLLIDER enters this trigger, sets one of four static start flags, picked
 * by this object's own name, trigger1 to trigger4.
 */
using UnityEngine;

public class moveCarNow : MonoBehaviour {

	public static bool startnow1;
	public static bool startnow2;
	public static bool startnow3;
	public static bool startnow4;
	// Use this for initialization
	void Start () {
		startnow1=false;
		startnow2=false;
		startnow3=false;
		startnow4=false;
	}
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		MonoBehaviour.print("truck name"+col.gameObject.name);
		if(col.gameObject.name == "COLLIDER" && gameObject.name == "trigger1")
		{
			startnow1=true;
			// Deactivating the trigger means each flag is set once; objects with any other name
			// have no effect.
			gameObject.SetActive(false);
		}
		else if(col.gameObject.name == "COLLIDER" && gameObject.name == "trigger2")
		{
			startnow2=true;
			gameObject.SetActive(false);
		}
		else if(col.gameObject.name == "COLLIDER" && gameObject.name == "trigger3")
		{
			startnow3=true;
			gameObject.SetActive(false);
		}
		else if(col.gameObject.name == "COLLIDER" && gameObject.name == "trigger4")
		{
			startnow4=true;
			gameObject.SetActive(false);
		}
		else
		{}
	}
}
