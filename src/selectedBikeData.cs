/*
 * Runs the truck selection screen. A click on truck1 .. truck7 selects that truck when it is free
 * (truck1) or its unlock key says it was bought in the store, then loads the level chosen on the
 * level selection screen through the Loading scene. A click on a locked truck does nothing.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour
{
	public static string selectedbike;
	RaycastHit hit = new RaycastHit();
	string[] unlockKeys = { "", gameEnum.Truck2UnLocked, gameEnum.Truck3UnLocked, gameEnum.Truck4UnLocked, gameEnum.Truck5UnLocked, gameEnum.Truck6UnLocked, gameEnum.Truck7UnLocked };

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			for (int i = 0; i < unlockKeys.Length; i++)
			{
				if (hit.transform.name == "truck" + (i + 1) && (i == 0 || PlayerPrefs.GetString(unlockKeys[i]) == "true"))
				{
					selectedbike = hit.transform.name;
					Loading.levelName = selectlevel.kklevelname;
					Application.LoadLevel("Loading");
				}
			}
		}
	}
}
