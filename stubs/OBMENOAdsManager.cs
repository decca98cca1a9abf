/*
 * Stand-in for the ads manager (not an ad service): it shows nothing and prints one "[ad] ..." line
 * for each ad or page that it is asked for. The host creates it at start, as the game's first scene
 * would; it keeps itself across scenes.
 */
using UnityEngine;

public enum GameState { MENU, GAME_PLAY, LEVEL_FAIL }

public class OBMENOAdsManager : MonoBehaviour
{
	public static OBMENOAdsManager Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowAd(GameState state) { print("[ad] ad for " + state); }
	public void ShowPopupAd(GameState state) { print("[ad] popup ad for " + state); }
	public void ShowMoreGames() { print("[ad] more games page"); }
}
