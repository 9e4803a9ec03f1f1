using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so the tests run one at a time, each in a fresh scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	BuutonFunctionHandler buttons;
	GameObject player;
	GameObject car;
	Collider body;
	Collider kick;

	public JobTests () {
		Load (0, 1);
	}

	/// <summary>
	/// Loads the example's scene and runs its first frame: Awake, Start and Update.
	/// </summary>
	void Load (int levelNo, int levelTargetCount) {
		Scene.Load (levelNo, levelTargetCount);
		Engine.Frame (0.5f);
		buttons = Find<BuutonFunctionHandler> ("Canvas");
		player = GameObject.Find ("Main Player");
		car = GameObject.Find ("Main_Car");
		body = Find<Collider> ("Main Player");
		kick = Find<Collider> ("Kick");
	}

	static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	static void Frames (float seconds) {
		for (float time = 0; time < seconds; time += 0.5f) {
			Engine.Frame (0.5f);
		}
	}

	static void Touch (string target, string method, Collider by) {
		GameObject.Find (target).SendMessage (method, by);
	}

	static void Hit (string target, Collider by) {
		GameObject.Find (target).SendMessage ("OnCollisionEnter", new Collision (by));
	}

	[Fact]
	public void EnteringACarStartsItsEngineAndTheCameraFollows () {
		Touch ("Main_Car", "OnTriggerStay", body);
		buttons.CarSelectButton ();
		Engine.Frame (0.5f);

		RCCCarControllerV2 controller = car.GetComponent<RCCCarControllerV2> ();
		Assert.True (GlobalGameHandler.inCar);
		Assert.Equal ("Player", car.tag);
		Assert.True (controller.canControl && controller.engineRunning);
		Assert.Same (car.transform, Find<RCCCarCamera> ("RCCMainCamera").playerCar);
		Assert.True (Find<EVP.VehicleCameraController> ("RCCMainCamera").smoothFollowSettings.followVelocity);
		Assert.True (BuutonFunctionHandler.HelicopterButton.activeSelf);
		Assert.False (buttons.rccCarChange.carSittingButton.activeSelf);
	}
}
