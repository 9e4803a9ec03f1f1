// Stand-in for the RCC car controller asset: the car's control and engine state and the follow
// camera's car, with no driving physics or camera view.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool canControl;
	public bool runEngineAtAwake;
	public bool engineRunning;

	/// <summary>
	/// Stops a running engine, starts a stopped one.
	/// </summary>
	public void KillOrStartEngine () {
		engineRunning = !engineRunning;
	}
}

public class RCCCarCamera : MonoBehaviour {
	public Transform playerCar;
}
