using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the game's scene, runs its frames and plays the player's input
/// as the UI and physics would deliver it, printing what each step changed.
/// </summary>
public static class Program {

	static GameObject car;
	static string shown;

	static void Main () {
		Scene.Load (0, 1);
		Engine.Frame (0.5f);
		GameObject player = GameObject.Find ("Main Player");
		car = GameObject.Find ("Main_Car");
		BuutonFunctionHandler buttons = GameObject.Find ("Canvas").GetComponent<BuutonFunctionHandler> ();
		Show ("scene loaded");

		car.SendMessage ("OnTriggerStay", player.GetComponent<CharacterController> ());
		Show ("walks into Main_Car's trigger");
		buttons.CarSelectButton ();
		Engine.Frame (0.5f);
		Show ("presses enter");
		buttons.FlyingMonsterCarController ();
		Engine.Frame (0.5f);
		Show ("turns it into the flying car");
		buttons.FlyingMonsterCarDeSelect ();
		Engine.Frame (0.5f);
		Show ("lands");
		buttons.PlayerSelect ();
		Engine.Frame (0.5f);
		Show ("leaves");

		GameObject police = GameObject.Find ("Police");
		Collider kick = GameObject.Find ("Kick").GetComponent<Collider> ();
		while (!GlobalGameHandler.LevelSuccessFlag) {
			if (police.GetComponent<EnemyHealthController> ().healthValue > 0) {
				police.SendMessage ("OnCollisionEnter", new Collision (kick));
			}
			Engine.Frame (0.5f);
			Show ("kicks the police");
		}
	}

	/// <summary>
	/// Prints the state read from the scene, when it differs from what was last printed.
	/// </summary>
	static void Show (string step) {
		RCCCarCamera camera = GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ();
		string state = string.Format ("near car {0}, in car {1}, camera on {2}, engine running {3}, car {4} tagged {5}, police health {6}, level success {7}",
			GlobalGameHandler.nearCar, GlobalGameHandler.inCar, camera.playerCar?.name ?? "nothing", car.GetComponent<RCCCarControllerV2> ().engineRunning, car.name, car.tag,
			GameObject.Find ("Police").GetComponent<EnemyHealthController> ().healthValue, GlobalGameHandler.LevelSuccessFlag);
		if (state != shown) {
			Console.WriteLine ("> player " + step + ": " + state);
			shown = state;
		}
	}
}
