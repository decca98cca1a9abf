/*
 * The PlayerPrefs keys: the store's purchases ("true" once bought) and the number of levels
 * unlocked so far.
 */
public class gameEnum
{
	public const string NoAds = "NoAds";
	public const string Truck2UnLocked = "Truck2UnLocked";
	public const string Truck3UnLocked = "Truck3UnLocked";
	public const string Truck4UnLocked = "Truck4UnLocked";
	public const string Truck5UnLocked = "Truck5UnLocked";
	public const string Truck6UnLocked = "Truck6UnLocked";
	public const string Truck7UnLocked = "Truck7UnLocked";
	public const string LevelsUnlocked = "LevelsUnlocked";
}
