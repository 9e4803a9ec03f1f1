/*
 * Resets the shared static flags and level data, then creates one level's objects in a fixed
 * order: the player with its colliders and weapons, the two cameras, the canvas whose UI scripts
 * are wired to those objects, five vehicles, the police, an enemy helicopter and a civilian with
 * its destination. Make, Vehicle and Health are the shared builders. Each new GameObject registers
 * itself with Engine in creation order, which is also the order GameObject.Find searches. Nothing
 * runs here: the caller follows Load with Engine.Frame, and only then do Awake and Start see the
 * wiring set up below.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the editor's scene file would: every script of src/ on the
/// objects that its code looks for by name, tag and child order, with its inspector fields set.
/// </summary>
public static class Scene {

	/// <summary>
	/// Drops the scene before and loads a fresh one; the level's number and target count are the
	/// level's data. Its first Engine.Frame runs the scene's Awake and Start.
	/// </summary>
	public static void Load (int levelNo, int levelTargetCount) {
		// Clears the object list, the pending coroutines and the clock; without this, Find would
		// return the previous scene's object of the same name, since it returns the first match.
		Engine.Unload ();
		GlobalGameHandler.LevelNo = levelNo;
		GlobalGameHandler.LevelTargetCount = levelTargetCount;
		// Only these flags are reset; nearCar, strat_engine, bulletCount, damage_player and the
		// statics of other scripts keep whatever a previous load left in them.
		GlobalGameHandler.LevelSuccessFlag = false;
		GlobalGameHandler.inCar = false;
		GlobalGameHandler.locked = false;
		GlobalGameHandler.pistolSelected = false;

		// Its CharacterController derives from Collider, so GetComponent<Collider> on the player
		// returns it; the tests use it as the player's body in contacts.
		GameObject player = Make ("Main Player", null, "Player");
		player.AddComponent<Animator> ();
		player.AddComponent<CharacterController> ();
		player.AddComponent<PlayerManager> ();
		player.AddComponent<TouchScreenController> ();
		player.AddComponent<ImpactReciever> ();
		// A separate child collider tagged PlayerKick, so a contact can come from the kick rather
		// than from the body.
		Make ("Kick", player, "PlayerKick").AddComponent<Collider> ();
		GameObject spawnPoint = Make ("SpawnPoint", player);
		// The player is still at the origin, so this world position is also the local one; a
		// bullet fired from here starts at z = 1.
		spawnPoint.transform.position = new Vector3 (0, 1, 1);
		GameObject pickup = Make ("Axe Pickup", player);
		// The marker starts hidden while the pickup is a child of the player.
		pickup.AddComponent<MapMarker> ().enabled = false;
		GameObject axe = Make ("Axe", pickup);
		axe.AddComponent<DamageAxe> ();
		axe.AddComponent<vMeleeWeapon> ();

		GameObject mainCamera = Make ("RCCMainCamera");
		mainCamera.AddComponent<RCCCarCamera> ();
		mainCamera.AddComponent<EVP.VehicleCameraController> ();
		GameObject bikeCamera = Make ("BikeCamera");
		bikeCamera.AddComponent<BikeCamera> ();

		GameObject canvas = Make ("Canvas");
		Make ("Car_select", canvas);
		Make ("Heli_select", canvas);
		Make ("Bike_select", canvas);
		// Fields of the handler are filled in after AddComponent; this is safe only because Awake
		// runs in the next Engine.Frame, not here.
		BuutonFunctionHandler buttons = canvas.AddComponent<BuutonFunctionHandler> ();
		buttons.player = player;
		buttons.HeliLeaveButton = Make ("HeliLeave", canvas);
		buttons.BikeLeaveButton = Make ("BikeLeave", canvas);
		buttons.BikeCam = bikeCamera;
		buttons.rccCarChange = canvas.AddComponent<RCCCarChange> ();
		buttons.rccCarChange.carSittingButton = Make ("CarSitting", canvas);
		GameObject joysticks = Make ("Joysticks", canvas);
		buttons.easy_JoyStick = Make ("easy_JoyStick", joysticks).AddComponent<EasyJoystick> ();
		buttons.easy_JoyStick2 = Make ("easy_JoyStick2", joysticks).AddComponent<EasyJoystick> ();
		// Child order under Joysticks is easy_JoyStick 0, easy_JoyStick2 1, Altitude 2; the tests
		// reach Altitude through GetChild(2).
		Make ("Altitude", joysticks).SetActive (false);
		CameraSwitch cameraSwitch = canvas.AddComponent<CameraSwitch> ();
		cameraSwitch.Camera = mainCamera;
		cameraSwitch.hand = Make ("Hand", canvas);
		GunSwitch gunSwitch = canvas.AddComponent<GunSwitch> ();
		// Index 0 is the pistol and index 1 the rifle, both children of the player.
		gunSwitch.guns = new [] { Make ("Pistol", player), Make ("Rifle", player) };
		gunSwitch.bulletNumberText = Make ("BulletNumber", canvas).AddComponent<Text> ();
		FireBullets fireBullets = canvas.AddComponent<FireBullets> ();
		// A root object tagged bullet; Instantiate copies it under the name Bullet(Clone).
		fireBullets.playerBullet = Make ("Bullet", null, "bullet");
		fireBullets.spawnPoint = spawnPoint;
		vHUDController hud = canvas.AddComponent<vHUDController> ();
		hud.damageImage = Make ("DamageImage", canvas).AddComponent<Image> ();
		// The flash image starts off, so a test can see a hit turn it on.
		hud.damageImage.enabled = false;
		hud.flashColour = new Color (1, 0, 0, 0.5f);
		player.AddComponent<HitEffects> ().hud = hud;

		// Main_Car: child 0 holds the flying parts, wings at 0 and the rotor at 1.
		GameObject mainCar = Vehicle ("Main_Car", "Untagged", new Vector3 (10, 0, 0));
		// Flight control stays off while the car drives on the ground.
		mainCar.AddComponent<FlyContorl> ().enabled = false;
		mainCar.AddComponent<RCCCarControllerV2> ();
		// Made first, so it is child 0; the order of Make calls decides every child index that the
		// scripts and tests read.
		GameObject flyingParts = Make ("FlyingParts", mainCar);
		Make ("Wings", flyingParts).SetActive (false);
		Make ("Rotor", flyingParts).AddComponent<TyerRotation> ();
		buttons.car = mainCar;

		// A scripted car drives its path with its AI driver at child 0, until it is entered.
		GameObject taxi = Vehicle ("Taxi", "Untagged", new Vector3 (-10, 0, 0));
		taxi.AddComponent<hoMove> ();
		taxi.AddComponent<TyerRotation> ();
		// Off while the path mover drives the taxi; the tests expect it enabled once the car is
		// entered.
		taxi.AddComponent<RCCCarControllerV2> ().enabled = false;
		Make ("Driver", taxi);

		// The horse's rider at child 0, its reins at 3/1.
		GameObject horse = Vehicle ("Horse", "Horse", new Vector3 (0, 0, 10));
		// Rider and reins start hidden; the tests expect both shown while the horse is ridden and
		// hidden again after leaving.
		Make ("Rider", horse).SetActive (false);
		Make ("Body", horse);
		Make ("Head", horse);
		GameObject tack = Make ("Tack", horse);
		Make ("Saddle", tack);
		Make ("Reins", tack).SetActive (false);

		// The bike's seated rider at child 0/3, the rider the camera follows at 1.
		GameObject bike = Vehicle ("Bike", "Bike", new Vector3 (0, 0, -10));
		bike.AddComponent<BikeControl> ().enabled = false;
		GameObject frame = Make ("Frame", bike);
		Make ("Wheels", frame);
		Make ("Handlebar", frame);
		Make ("Seat", frame);
		// Frame's children are Wheels 0, Handlebar 1, Seat 2 and Seated Rider 3.
		Make ("Seated Rider", frame).SetActive (false);
		Make ("Biker", bike);

		GameObject helicopter = Vehicle ("Helicopter", "HeliCopter", new Vector3 (20, 0, 20));
		// The pilot is child 0 of Cockpit, itself child 0 of the helicopter, hidden until it is
		// flown.
		Make ("Pilot", Make ("Cockpit", helicopter)).SetActive (false);

		GameObject police = Make ("Police", null, "Police");
		// Placed √200 ≈ 14.14 units from the player at the origin, so the chase test can compute
		// the distance covered.
		police.transform.position = new Vector3 (-10, 0, 10);
		police.AddComponent<Animator> ();
		police.AddComponent<Rigidbody> ();
		police.AddComponent<NavMeshAgent> ();
		// An empty array, since the police has no fire effects.
		Health (police).fire = new GameObject[0];
		police.AddComponent<HitPoliceByPlayer> ();
		police.AddComponent<FindPlayer> ();
		police.AddComponent<EnemyDemageToPlayer> ();
		police.AddComponent<CollisionDetectionToPolice> ();

		GameObject enemyHeli = Make ("Enemy Heli", null, "Enemy");
		enemyHeli.transform.position = new Vector3 (0, 20, 100);
		// Gravity is off while it flies; the tests expect it back on after its death.
		enemyHeli.AddComponent<Rigidbody> ().useGravity = false;
		enemyHeli.AddComponent<hoMove> ();
		enemyHeli.AddComponent<MapMarker> ();
		EnemyHealthController heliHealth = Health (enemyHeli);
		heliHealth.IsHeli = true;
		// Order matters: the tests expect indices 0 and 1 to show at death and index 2 to show
		// later.
		heliHealth.fire = new [] { Make ("Fire", enemyHeli), Make ("Smoke", enemyHeli), Make ("Blaze", enemyHeli) };
		// The spin starts off and is expected to be on only while it crashes.
		enemyHeli.AddComponent<RotationObject> ().enabled = false;
		HeliCopterController shooter = enemyHeli.AddComponent<HeliCopterController> ();
		shooter.EnemyBulletDefault = Make ("EnemyBullet", null, "bullet");
		// The original bullet gets a Collider so a test can deliver it as a contact.
		shooter.EnemyBulletDefault.AddComponent<Collider> ();
		shooter.BulletPos = new [] { Make ("Left Gun", enemyHeli), Make ("Right Gun", enemyHeli) };

		GameObject civilian = Make ("Civilian");
		civilian.transform.position = new Vector3 (20, 0, -10);
		civilian.AddComponent<Animator> ();
		civilian.AddComponent<NavMeshAgent> ();
		GameObject destination = Make ("Civilian Destination");
		destination.transform.position = new Vector3 (0, 0, -10);
		// The destination is 20 units along x from the civilian.
		civilian.AddComponent<CivilianRunToDestination> ().civilliaDestination = destination.transform;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine's list, and the parent setter keeps the
	/// object's world pose while reparenting.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged") {
		GameObject made = new GameObject (name);
		made.tag = tag;
		made.transform.parent = parent?.transform;
		return made;
	}

	/// <summary>
	/// Every vehicle gets a Rigidbody and the collision script, whatever its tag.
	/// </summary>
	static GameObject Vehicle (string name, string tag, Vector3 position) {
		GameObject vehicle = Make (name, null, tag);
		vehicle.transform.position = position;
		vehicle.AddComponent<Rigidbody> ();
		vehicle.AddComponent<CarTakeCollisionDetection> ();
		return vehicle;
	}

	/// <summary>
	/// An enemy's health, its bar image under a bar object that hides on death.
	/// </summary>
	static EnemyHealthController Health (GameObject enemy) {
		EnemyHealthController health = enemy.AddComponent<EnemyHealthController> ();
		// The image sits under a Health Bar child of the enemy, so the bar object is the image's
		// transform.parent.
		health.health = Make ("Health", Make ("Health Bar", enemy)).AddComponent<Image> ();
		return health;
	}
}
