using UnityEngine;

public class dummyscript : MonoBehaviour {

	GUITexture obj;
	 Vector3 objpos=new Vector3(50f,0f,0f);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
