using UnityEngine;

/// <summary>
/// The game state shared by every script; the level sets its number and target count when its
/// scene loads.
/// </summary>
public class GlobalGameHandler : MonoBehaviour {

	public static bool inCar;
	public static bool nearCar;
	public static bool locked;
	public static bool strat_engine;
	public static bool pistolSelected;
	public static bool LevelSuccessFlag;
	public static int LevelNo;
	public static int LevelTargetCount;
	public static int bulletCount;
	public static int damage_player;
}
