/*
 * Runs the example scene under xUnit and checks what each player action and each enemy behaviour
 * leaves in the scene and in the shared statics. Every test starts from a freshly loaded scene
 * with one frame already run. Time advances only through Engine.Frame at 0.5 seconds a frame, so
 * each timing check counts frames. Contacts are delivered by sending the trigger or collision
 * message to the object found by name, and buttons are pressed by calling the handler's methods
 * directly. Because GameObject.Find skips inactive objects, a test can reach an object only while
 * it and all its parents are active.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so the tests run one at a time, each in a fresh scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor gives every test its own fresh
/// scene.
/// </summary>
public class GameTests {

	BuutonFunctionHandler buttons;
	GameObject player;
	GameObject car;
	/// <summary>
	/// The player's CharacterController, which is its first Collider.
	/// </summary>
	Collider body;
	/// <summary>
	/// The Kick child's collider, used as the player's kick in contacts.
	/// </summary>
	Collider kick;

	public GameTests () {
		Load (0, 1);
	}

	/// <summary>
	/// Loads the example's scene and runs its first frame: Awake, Start and Update.
	/// </summary>
	void Load (int levelNo, int levelTargetCount) {
		Scene.Load (levelNo, levelTargetCount);
		Engine.Frame (0.5f);
		// Looked up after the first frame; these fields are refreshed on every Load, so they point
		// into the current scene.
		buttons = Find<BuutonFunctionHandler> ("Canvas");
		player = GameObject.Find ("Main Player");
		car = GameObject.Find ("Main_Car");
		body = Find<Collider> ("Main Player");
		kick = Find<Collider> ("Kick");
	}

	/// <summary>
	/// Throws a NullReferenceException when no active object has the name, because Find then
	/// returns null.
	/// </summary>
	static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	/// <summary>
	/// Runs one frame per started half second: Frames(1) runs two frames, Frames(4.5) nine, and any
	/// positive value below 0.5 runs one.
	/// </summary>
	static void Frames (float seconds) {
		for (float time = 0; time < seconds; time += 0.5f) {
			Engine.Frame (0.5f);
		}
	}

	/// <summary>
	/// SendMessage calls the named method on every script of the target, passing the collider when
	/// the method takes a parameter.
	/// </summary>
	static void Touch (string target, string method, Collider by) {
		GameObject.Find (target).SendMessage (method, by);
	}

	/// <summary>
	/// Wraps the collider in a Collision, the shape an OnCollisionEnter handler receives.
	/// </summary>
	static void Hit (string target, Collider by) {
		GameObject.Find (target).SendMessage ("OnCollisionEnter", new Collision (by));
	}

	/// <summary>
	/// Checks that entering Main_Car's trigger records the car and shows its button, and that
	/// leaving one car clears nearCar and the buttons of all vehicles, including the helicopter's,
	/// which was touched in between.
	/// </summary>
	[Fact]
	public void NearAVehicleItsButtonShowsAndLeavingHidesThem () {
		Touch ("Main_Car", "OnTriggerStay", body);
		Assert.Same (car, BuutonFunctionHandler.CarObject);
		Assert.True (GlobalGameHandler.nearCar);
		Assert.True (BuutonFunctionHandler.carButton.activeSelf);

		Touch ("Helicopter", "OnTriggerStay", body);
		Touch ("Main_Car", "OnTriggerExit", body);
		Assert.False (GlobalGameHandler.nearCar);
		Assert.False (BuutonFunctionHandler.carButton.activeSelf);
		Assert.False (BuutonFunctionHandler.HelicopterButton.activeSelf);
	}

	/// <summary>
	/// Checks that the tag picks the button: the Horse tag shows none, HeliCopter shows only the
	/// helicopter's, and Bike shows only the bike's.
	/// </summary>
	[Fact]
	public void EachVehicleTagShowsItsOwnButtonAndTheHorseNone () {
		Touch ("Horse", "OnTriggerStay", body);
		Assert.Equal ("Horse", BuutonFunctionHandler.CarObject.name);
		Assert.False (BuutonFunctionHandler.carButton.activeSelf || BuutonFunctionHandler.HelicopterButton.activeSelf || BuutonFunctionHandler.BikeInBtn.activeSelf);

		Touch ("Helicopter", "OnTriggerStay", body);
		Assert.True (BuutonFunctionHandler.HelicopterButton.activeSelf);
		Assert.False (BuutonFunctionHandler.carButton.activeSelf || BuutonFunctionHandler.BikeInBtn.activeSelf);

		Touch ("Bike", "OnTriggerStay", body);
		Assert.Equal ("Bike", BuutonFunctionHandler.CarObject.name);
		Assert.True (BuutonFunctionHandler.BikeInBtn.activeSelf);
		Assert.False (BuutonFunctionHandler.carButton.activeSelf);
	}

	/// <summary>
	/// Checks that the kick collider registers no vehicle; then, once riding the horse, entering
	/// and leaving Main_Car's trigger leaves the horse recorded and nearCar still set.
	/// </summary>
	[Fact]
	public void OtherCollidersAndAPlayerInAVehicleChangeNoTrigger () {
		Touch ("Main_Car", "OnTriggerStay", kick);
		Assert.Null (BuutonFunctionHandler.CarObject);

		Touch ("Horse", "OnTriggerStay", body);
		buttons.HorseSelected ();
		Touch ("Main_Car", "OnTriggerStay", body);
		Touch ("Main_Car", "OnTriggerExit", body);
		Assert.Equal ("Horse", BuutonFunctionHandler.CarObject.name);
		Assert.False (BuutonFunctionHandler.carButton.activeSelf);
		Assert.True (GlobalGameHandler.nearCar);
	}

	/// <summary>
	/// After one frame the car is expected to be tagged Player, controllable with its engine
	/// running, and followed by both camera scripts, with the helicopter button shown and the
	/// sitting button hidden.
	/// </summary>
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

	/// <summary>
	/// Checks that entering the taxi removes its path mover and wheel spinner, enables its car
	/// controller with the engine running, hides child 0 (the Driver) and shows the sitting button,
	/// with no frame run.
	/// </summary>
	[Fact]
	public void AScriptedCarDropsItsPathAndOffersTheSittingButton () {
		GameObject taxi = GameObject.Find ("Taxi");
		Touch ("Taxi", "OnTriggerStay", body);
		buttons.CarSelectButton ();

		Assert.Null (taxi.GetComponent<hoMove> ());
		Assert.Null (taxi.GetComponent<TyerRotation> ());
		Assert.True (taxi.GetComponent<RCCCarControllerV2> ().enabled);
		Assert.True (taxi.GetComponent<RCCCarControllerV2> ().engineRunning);
		Assert.False (taxi.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (buttons.rccCarChange.carSittingButton.activeSelf);
		Assert.False (BuutonFunctionHandler.HelicopterButton.activeSelf);
	}

	/// <summary>
	/// Checks that leaving right after entering, followed by one frame, gives the player back and
	/// leaves the car neither controllable nor running.
	/// </summary>
	[Fact]
	public void LeavingACarStopsItsEngineAndBringsThePlayerBack () {
		Touch ("Main_Car", "OnTriggerStay", body);
		buttons.CarSelectButton ();
		buttons.PlayerSelect ();
		Engine.Frame (0.5f);

		RCCCarControllerV2 controller = car.GetComponent<RCCCarControllerV2> ();
		Assert.False (GlobalGameHandler.inCar);
		Assert.True (player.activeSelf);
		Assert.False (controller.canControl || controller.engineRunning);
		Assert.False (BuutonFunctionHandler.HelicopterButton.activeSelf);
	}

	/// <summary>
	/// The helicopter is entered and left first, then the horse is ridden; GetChild(3).GetChild(1)
	/// is the Reins and GetChild(0) the Rider.
	/// </summary>
	[Fact]
	public void RidingTheHorseAndLeavingIt () {
		GameObject horse = GameObject.Find ("Horse");
		Touch ("Helicopter", "OnTriggerStay", body);
		buttons.HeliCopterSelected ();
		buttons.PlayerSelect ();
		Touch ("Horse", "OnTriggerStay", body);
		buttons.HorseSelected ();

		Assert.True (horse.transform.GetChild (3).GetChild (1).gameObject.activeSelf);
		Assert.True (horse.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (player.activeSelf);
		Assert.Same (horse.transform, buttons.easy_JoyStick.XAxisTransform);
		// A y-axis gravity of 100 is expected for the horse, where the helicopter expects an
		// x-axis gravity of 0.
		Assert.Equal (100, buttons.easy_JoyStick.yAxisGravity);
		Assert.Same (horse.transform, Find<RCCCarCamera> ("RCCMainCamera").playerCar);

		buttons.PlayerSelect ();
		Assert.False (horse.transform.GetChild (3).GetChild (1).gameObject.activeSelf);
		Assert.False (horse.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (player.activeSelf);
	}

	/// <summary>
	/// GetChild(0).GetChild(3) is the Seated Rider under Frame, and GetChild(1) is the Biker that
	/// the bike camera follows.
	/// </summary>
	[Fact]
	public void RidingTheBikeAndLeavingIt () {
		GameObject bike = GameObject.Find ("Bike");
		BikeControl control = bike.GetComponent<BikeControl> ();
		Touch ("Bike", "OnTriggerStay", body);
		buttons.BikeSelected ();

		Assert.True (control.activeControl && control.enabled);
		Assert.True (bike.transform.GetChild (0).GetChild (3).gameObject.activeSelf);
		Assert.True (buttons.BikeLeaveButton.activeSelf);
		Assert.False (BuutonFunctionHandler.BikeInBtn.activeSelf);
		Assert.Same (bike.transform.GetChild (1), buttons.BikeCam.GetComponent<BikeCamera> ().BikerMan);

		buttons.PlayerSelect ();
		Assert.False (control.activeControl || control.enabled);
		Assert.False (bike.transform.GetChild (0).GetChild (3).gameObject.activeSelf);
		Assert.False (buttons.BikeLeaveButton.activeSelf);
	}

	/// <summary>
	/// GetChild(0).GetChild(0) is the Pilot under Cockpit; easy_JoyStick2's parent is Joysticks,
	/// whose child 2 is Altitude.
	/// </summary>
	[Fact]
	public void FlyingTheHelicopter () {
		GameObject helicopter = GameObject.Find ("Helicopter");
		Touch ("Helicopter", "OnTriggerStay", body);
		buttons.HeliCopterSelected ();

		Assert.True (helicopter.transform.GetChild (0).GetChild (0).gameObject.activeSelf);
		Assert.False (helicopter.GetComponent<Rigidbody> ().useGravity);
		Assert.Equal (0, buttons.easy_JoyStick.xAxisGravity);
		Assert.Same (helicopter.transform, buttons.easy_JoyStick2.YAxisTransform);
		Assert.True (buttons.easy_JoyStick2.gameObject.activeSelf);
		Assert.True (buttons.easy_JoyStick2.transform.parent.GetChild (2).gameObject.activeSelf);
		Assert.True (buttons.HeliLeaveButton.activeSelf);
	}

	/// <summary>
	/// The car is tilted first so that the check at the end can see the pitch and roll removed
	/// while the yaw is kept.
	/// </summary>
	[Fact]
	public void MainCarBecomesTheFlyingCarHeldLevel () {
		car.transform.rotation = Quaternion.Euler (20, 45, 10);
		Touch ("Main_Car", "OnTriggerStay", body);
		buttons.CarSelectButton ();
		buttons.FlyingMonsterCarController ();
		Engine.Frame (0.5f);

		Assert.Equal ("Heli", car.name);
		Assert.Equal ("HeliCopter", car.tag);
		Assert.True (car.GetComponent<FlyContorl> ().enabled);
		Assert.False (car.GetComponent<RCCCarControllerV2> ().canControl);
		Assert.False (car.GetComponent<Rigidbody> ().useGravity);
		Assert.True (car.transform.GetChild (0).GetChild (0).gameObject.activeSelf);
		TyerRotation rotor = car.transform.GetChild (0).GetChild (1).GetComponent<TyerRotation> ();
		// The rotor spins at 400 degrees a second, and in the one frame after the change its
		// Update turns it 400 × 0.5 = 200 degrees.
		Assert.Equal (400f, rotor.speed);
		Assert.Equal (200f, rotor.transform.localEulerAngles.y, 2);
		// eulerAngles is read back in 0 to 360 degrees, so a level car turned 45 degrees is within
		// 0.01 of (0, 45, 0).
		Assert.Equal (0f, Vector3.Distance (new Vector3 (0, 45, 0), car.transform.eulerAngles), 2);
	}

	/// <summary>
	/// A hit on the ground car changes nothing over two frames. Once flying, the car is still not
	/// kinematic one frame after a hit, is kinematic after the second frame, and is back to
	/// non-kinematic two frames later.
	/// </summary>
	[Fact]
	public void AContactMakesTheFlyingCarKinematicForASecondOnlyWhileFlying () {
		Rigidbody rigidbody = car.GetComponent<Rigidbody> ();
		Hit ("Main_Car", kick);
		Frames (1);
		Assert.False (rigidbody.isKinematic);

		buttons.FlyingMonsterCarController ();
		Engine.Frame (0.5f);
		Hit ("Heli", kick);
		Frames (0.5f);
		Assert.False (rigidbody.isKinematic);
		Frames (0.5f);
		Assert.True (rigidbody.isKinematic);
		Frames (1);
		Assert.False (rigidbody.isKinematic);
	}

	/// <summary>
	/// Landing is checked with no frame after it: name, tag, controls, gravity, rotor and buttons
	/// return to the car's values, and strat_engine is expected set.
	/// </summary>
	[Fact]
	public void LandingTurnsTheFlyingCarBackIntoACar () {
		Touch ("Main_Car", "OnTriggerStay", body);
		buttons.CarSelectButton ();
		buttons.FlyingMonsterCarController ();
		Engine.Frame (0.5f);
		buttons.FlyingMonsterCarDeSelect ();

		Assert.Equal ("Main_Car", car.name);
		Assert.Equal ("Player", car.tag);
		Assert.False (car.GetComponent<FlyContorl> ().enabled);
		Assert.True (car.GetComponent<RCCCarControllerV2> ().canControl);
		Assert.True (car.GetComponent<Rigidbody> ().useGravity);
		Assert.Equal (0f, car.transform.GetChild (0).GetChild (1).GetComponent<TyerRotation> ().speed);
		Assert.False (car.transform.GetChild (0).GetChild (0).gameObject.activeSelf);
		Assert.False (buttons.HeliLeaveButton.activeSelf);
		Assert.False (buttons.rccCarChange.carSittingButton.activeSelf);
		Assert.True (GlobalGameHandler.strat_engine);
	}

	/// <summary>
	/// The first switch locks the camera and turns touch control off, and the second undoes both.
	/// The hand hint is still shown after nine further frames and hidden after the tenth.
	/// </summary>
	[Fact]
	public void TheCameraLocksAndUnlocksAndTheHandHintHidesAfter5Seconds () {
		CameraSwitch cameraSwitch = Find<CameraSwitch> ("Canvas");
		TouchScreenController touch = player.GetComponent<TouchScreenController> ();
		cameraSwitch.OnCameraSwitch ();
		Assert.True (GlobalGameHandler.locked);
		Assert.False (touch.enabled);

		cameraSwitch.OnCameraSwitch ();
		Assert.False (GlobalGameHandler.locked);
		Assert.True (touch.enabled);
		Frames (4.5f);
		Assert.True (cameraSwitch.hand.activeSelf);
		Frames (0.5f);
		Assert.False (cameraSwitch.hand.activeSelf);
	}

	/// <summary>
	/// The civilian starts 20 units from its destination and moves 3.5 × 0.5 = 1.75 units a frame.
	/// Load's frame plus nine more make ten moves, leaving it at 20 − 17.5 = 2.5; one frame later
	/// it can no longer be found.
	/// </summary>
	[Fact]
	public void CiviliansAreRemovedAtTheirDestinationButInLevel3 () {
		Frames (4.5f);
		Assert.Equal ("Run", Find<Animator> ("Civilian").state);
		Assert.Equal (2.5f, GameObject.Find ("Civilian").transform.position.x, 3);
		Frames (0.5f);
		Assert.Null (GameObject.Find ("Civilian"));

		// In level 3 the agent reaches x = 0 and stays there, since Move snaps to the target once
		// a step covers the remaining distance.
		Load (3, 1);
		Frames (10);
		Assert.Equal (0f, GameObject.Find ("Civilian").transform.position.x, 3);
	}

	/// <summary>
	/// Load's frame plus two more make three moves of 1.75 units straight toward the origin, so the
	/// police should be 5.25 units closer than √200.
	/// </summary>
	[Fact]
	public void EnemiesChaseAndFaceThePlayer () {
		Frames (1);
		Transform police = GameObject.Find ("Police").transform;
		Assert.Equal (Math.Sqrt (200) - 3 * 3.5f * 0.5f, Vector3.Distance (police.position, player.transform.position), 3);
		// Facing from (−10, 10) toward the origin points along +x and −z, which is a yaw of 135
		// degrees.
		Assert.Equal (135f, police.eulerAngles.y, 2);
	}

	/// <summary>
	/// Two touches in a row cost one health point. Another touch three frames later costs nothing.
	/// After one more frame, which makes 2 seconds, the kick collider still costs nothing and only
	/// the body costs a point.
	/// </summary>
	[Fact]
	public void AnEnemysPunchHurtsThePlayerOncePer2Seconds () {
		int health = GlobalGameHandler.damage_player;
		Touch ("Police", "OnTriggerEnter", body);
		Touch ("Police", "OnTriggerEnter", body);
		Assert.Equal (health - 1, GlobalGameHandler.damage_player);
		Assert.Equal ("big_hit_to_head", player.GetComponent<Animator> ().state);

		Frames (1.5f);
		Touch ("Police", "OnTriggerEnter", body);
		Assert.Equal (health - 1, GlobalGameHandler.damage_player);
		Frames (0.5f);
		Touch ("Police", "OnTriggerEnter", kick);
		Assert.Equal (health - 1, GlobalGameHandler.damage_player);
		Touch ("Police", "OnTriggerEnter", body);
		Assert.Equal (health - 2, GlobalGameHandler.damage_player);
	}

	/// <summary>
	/// Starting from 100, two kicks in a row remove 35 once, leaving 65. A body hit 2 seconds later
	/// removes nothing, and a kick in level 1 removes 25, leaving 75.
	/// </summary>
	[Fact]
	public void KicksHurtThePolice35InLevel0And25ElsewhereOncePer2Seconds () {
		EnemyHealthController police = Find<EnemyHealthController> ("Police");
		Hit ("Police", kick);
		Hit ("Police", kick);
		Assert.Equal (65, police.healthValue);
		Assert.Equal ("big_hit_to_head", police.GetComponent<Animator> ().state);
		Frames (2);
		Hit ("Police", body);
		Assert.Equal (65, police.healthValue);

		Load (1, 1);
		Hit ("Police", kick);
		Assert.Equal (75, Find<EnemyHealthController> ("Police").healthValue);
	}

	[Fact]
	public void AnEnemysDeathCountsOnceAndTheLevelSucceeds7SecondsAfterTheLastTarget () {
		EnemyHealthController police = Find<EnemyHealthController> ("Police");
		police.healthValue = 65;
		Engine.Frame (0.5f);
		// The bar fills in proportion, so 65 health becomes 0.65 after a frame.
		Assert.Equal (0.65f, police.health.fillAmount, 3);

		// Counting frames after the death frame, the bar is gone by frame 4. The target count has
		// reached zero by frame 13 without success, and success comes on frame 14, which is 7
		// seconds.
		police.healthValue = 0;
		Engine.Frame (0.5f);
		Assert.Equal ("Dead", police.tag);
		Frames (2);
		Assert.False (police.health.transform.parent.gameObject.activeSelf);
		Frames (4.5f);
		Assert.Equal (0, GlobalGameHandler.LevelTargetCount);
		Assert.False (GlobalGameHandler.LevelSuccessFlag);
		Frames (0.5f);
		Assert.True (GlobalGameHandler.LevelSuccessFlag);
	}

	/// <summary>
	/// With two targets, one dead police officer leaves one target, and the level does not succeed
	/// within 10 seconds.
	/// </summary>
	[Fact]
	public void TheLevelStaysOpenWhileTargetsRemain () {
		Load (0, 2);
		Find<EnemyHealthController> ("Police").healthValue = 0;
		Frames (10);
		Assert.Equal (1, GlobalGameHandler.LevelTargetCount);
		Assert.False (GlobalGameHandler.LevelSuccessFlag);
	}

	/// <summary>
	/// After death, the third fire effect is still off nine frames later and on at the tenth, which
	/// is 5 seconds. The spin has stopped by 7 seconds, and the first two effects are off by 13
	/// seconds.
	/// </summary>
	[Fact]
	public void ADeadHelicopterSpinsAndBurnsThenStops () {
		EnemyHealthController heli = Find<EnemyHealthController> ("Enemy Heli");
		heli.healthValue = 0;
		Engine.Frame (0.5f);
		Assert.True (heli.GetComponent<RotationObject> ().enabled);
		Assert.True (heli.GetComponent<Rigidbody> ().useGravity);
		Assert.Null (heli.GetComponent<hoMove> ());
		Assert.Null (heli.GetComponent<MapMarker> ());
		Assert.True (heli.fire [0].activeSelf && heli.fire [1].activeSelf);
		Assert.False (heli.fire [2].activeSelf);
		// The yaw is read before the frames, so the comparison shows that the spin turned the
		// helicopter.
		float yaw = heli.transform.eulerAngles.y;
		Frames (4.5f);
		Assert.NotEqual (yaw, heli.transform.eulerAngles.y);
		Assert.False (heli.fire [2].activeSelf);
		Frames (0.5f);
		Assert.True (heli.fire [2].activeSelf);
		Frames (2);
		Assert.False (heli.GetComponent<RotationObject> ().enabled);
		Frames (6);
		Assert.False (heli.fire [0].activeSelf || heli.fire [1].activeSelf);
	}

	[Fact]
	public void GunsSwitchBothWays () {
		GunSwitch gunSwitch = Find<GunSwitch> ("Canvas");
		Animator animator = player.GetComponent<Animator> ();
		gunSwitch.SelectGun ();
		Assert.True (gunSwitch.guns [0].activeSelf);
		Assert.False (gunSwitch.guns [1].activeSelf || gunSwitch.bulletNumberText.gameObject.activeSelf);
		Assert.True (animator.GetBool ("Pistol"));
		Assert.Equal ("Pistol Idle", animator.state);

		// The rifle shows its bullet count, so the count is set before the second switch.
		GlobalGameHandler.bulletCount = 30;
		gunSwitch.SelectGun ();
		Assert.True (gunSwitch.guns [1].activeSelf && gunSwitch.bulletNumberText.gameObject.activeSelf);
		Assert.False (gunSwitch.guns [0].activeSelf || animator.GetBool ("Pistol"));
		Assert.Equal ("30", gunSwitch.bulletNumberText.text);
		Assert.Equal ("Rifle Idle", animator.state);
	}

	[Fact]
	public void FiringLeavesABulletAtTheSpawnPoint () {
		Find<FireBullets> ("Canvas").OnFireButtonDown ();
		// Instantiate appends (Clone) to the name, which keeps the copy apart from the original
		// Bullet that Find would otherwise return first.
		Transform bullet = GameObject.Find ("Bullet(Clone)").transform;
		Assert.Null (bullet.parent);
		Assert.Equal (1f, bullet.position.z, 3);
		Assert.Equal ("bullet", bullet.tag);
		Assert.Equal ("shoot", player.GetComponent<Animator> ().state);
	}

	[Fact]
	public void TheEnemyHelicopterShootsOnlyAtTheFlyingPlayerInRangeWhileAlive () {
		// From its starting point the helicopter never fires. Moved to (10, 0, 30), it fires only
		// on the third frame, facing straight down −z toward Main_Car at x = 10, a yaw of 180.
		Transform heli = GameObject.Find ("Enemy Heli").transform;
		buttons.FlyingMonsterCarController ();
		Frames (2);
		Assert.Null (GameObject.Find ("EnemyBullet(Clone)"));
		heli.position = new Vector3 (10, 0, 30);
		Frames (1);
		Assert.Null (GameObject.Find ("EnemyBullet(Clone)"));
		Frames (0.5f);
		Assert.Equal (180f, heli.eulerAngles.y, 2);
		Assert.Equal ("bullet", GameObject.Find ("EnemyBullet(Clone)").tag);

		// A fresh scene repeats the setup with the helicopter killed before the car takes off; no
		// bullet is expected.
		Load (0, 1);
		GameObject.Find ("Enemy Heli").transform.position = new Vector3 (10, 0, 30);
		Frames (2);
		buttons.FlyingMonsterCarController ();
		Find<EnemyHealthController> ("Enemy Heli").healthValue = 0;
		Frames (2);
		Assert.Null (GameObject.Find ("EnemyBullet(Clone)"));
	}

	/// <summary>
	/// A kick leaves the damage image off, while a hit from the enemy's bullet collider turns it on
	/// in the HUD's flash colour.
	/// </summary>
	[Fact]
	public void ABulletFlashesTheHudDamageImage () {
		vHUDController hud = Find<vHUDController> ("Canvas");
		Hit ("Main Player", kick);
		Assert.False (hud.damageImage.enabled);
		Hit ("Main Player", Find<Collider> ("EnemyBullet"));
		Assert.True (hud.damageImage.enabled);
		Assert.Equal (hud.flashColour, hud.damageImage.color);
	}

	/// <summary>
	/// Held, the axe deals 25 and its pickup's marker is hidden. Unparented, the marker shows after
	/// a frame, and a damage value set directly is kept.
	/// </summary>
	[Fact]
	public void TheAxeHitsFor25WhenHeldAndShowsItsMarkerWhenDropped () {
		GameObject pickup = GameObject.Find ("Axe Pickup");
		Assert.Equal (25, Find<vMeleeWeapon> ("Axe").damage.value);
		Assert.False (pickup.GetComponent<MapMarker> ().enabled);

		pickup.transform.parent = null;
		Find<vMeleeWeapon> ("Axe").damage.value = 10;
		Engine.Frame (0.5f);
		Assert.True (pickup.GetComponent<MapMarker> ().enabled);
		Assert.Equal (10, Find<vMeleeWeapon> ("Axe").damage.value);
	}

	[Fact]
	public void PoliceContactsAndTheImpactSizeAreLogged () {
		// Console output is captured and restored in finally, so a failed assert cannot leave
		// later tests writing into this log.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			Hit ("Police", kick);
			Engine.Frame (0.5f);
		}
		finally {
			Console.SetOut (console);
		}
		Assert.Contains ("Yup i m in now", log.ToString ());
		// Debug.Log writes one line per message, so this looks for a line that is exactly 0.
		Assert.Contains (Environment.NewLine + "0" + Environment.NewLine, log.ToString ());
	}
}
