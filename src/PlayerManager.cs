using UnityEngine;

public class PlayerManager : MonoBehaviour {

	public static GameObject Target;

	/// <summary>
	/// The player's object becomes the Target before any Start reads it.
	/// </summary>
	void Awake () {
		Target = gameObject;
	}
}
