/*
 * Runs the Loading scene: it loads the scene that the screen before it named in levelName.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public static string levelName;

	void Start()
	{
		Application.LoadLevel(levelName);
	}
}
