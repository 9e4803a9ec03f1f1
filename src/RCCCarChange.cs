using UnityEngine;

/// <summary>
/// Which vehicle screen and selection is on, shared with BuutonFunctionHandler.
/// </summary>
public class RCCCarChange : MonoBehaviour {

	public static bool carSelectButton;
	public static bool selectScreen;
	public static bool hulkSelected;
	public static bool horseSelected;
	public static bool bikeSelected;

	public GameObject carSittingButton;
}
