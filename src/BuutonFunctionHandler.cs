/*
 * Moves the player into and out of vehicles when UI buttons are pressed. The vehicles are a car, a
 * horse, a bike, a helicopter and a car switched into a flying mode. The static CarObject is
 * filled by CarTakeCollisionDetection while the player stands near a vehicle, and every enter
 * handler reads it without a null check. Awake finds the entry buttons by name and Start then
 * hides them. Each handler sets the player object, GlobalGameHandler and RCCCarChange flags,
 * joysticks and camera target, and PlayerSelect undoes these by the vehicle's tag.
 */
using UnityEngine;

public class BuutonFunctionHandler : MonoBehaviour {

	public GameObject player;
	public GameObject HeliLeaveButton;
	public GameObject BikeLeaveButton;

	public GameObject car;
	/// <summary>
	/// Set to the vehicle the player is near or riding. Awake clears it, and the trigger scripts
	/// and both flying-mode handlers write to it.
	/// </summary>
	public static GameObject CarObject;

	/// <summary>
	/// These entry buttons are static so that trigger scripts on each vehicle can show and hide
	/// them.
	/// </summary>
	public static GameObject carButton;
	public static GameObject HelicopterButton;

	public static GameObject BikeInBtn;

	/// <summary>
	/// True while the player is on foot. Every enter handler clears it and PlayerSelect sets it
	/// again.
	/// </summary>
	public static bool playerLeaveCar = true;
	public GameObject scriptReferenceVariable;
	/// <summary>
	/// Static fields keep their values across scene loads, so they are reset here before any
	/// trigger can write to them.
	/// </summary>
	private void Awake() { 
		Debug.Log(this.gameObject.name);  
		playerLeaveCar = true;
		CarObject = null;
		// GameObject.Find returns only active objects, so these buttons must be active in the
		// scene at Awake; Start hides them afterwards.
		carButton = GameObject.Find ("Car_select");
		HelicopterButton = GameObject.Find ("Heli_select");
		BikeInBtn = GameObject.Find ("Bike_select");
		HeliLeaveButton.SetActive (false);
		BikeLeaveButton.SetActive (false);

	}
	void Start () {
		carButton.SetActive (false);
		HelicopterButton.SetActive (false);
		BikeInBtn.SetActive (false);

		// The second joystick is shown only in the helicopter modes.
		easy_JoyStick2.gameObject.SetActive (false);
	}

	public GameObject BikeCam;

	/// <summary>
	/// If the car still has hoMove and TyerRotation, its first child is hidden, hoMove is stopped,
	/// both are destroyed and RCCCarControllerV2 is enabled, so only the player controller drives
	/// it from then on.
	/// </summary>
	public void CarSelectButton () {

		if (CarObject.GetComponent<hoMove> () != null && CarObject.GetComponent<TyerRotation> () != null ) {

			CarObject.gameObject.transform.GetChild (0).gameObject.SetActive (false);
			CarObject.GetComponent<hoMove> ().Stop ();
			Destroy (CarObject.GetComponent<hoMove> ());
			Destroy (CarObject.GetComponent<TyerRotation> ());
			CarObject.GetComponent<RCCCarControllerV2> ().enabled = true;
			Debug.Log ("detection false");
		}
		GlobalGameHandler.inCar = true;
		// PlayerSelect checks the "Player" tag to switch the RCC controller off when the player
		// leaves.
		CarObject.tag = "Player";

		playerLeaveCar = false;
		RCCCarChange.carSelectButton = true;
		RCCCarChange.selectScreen = true;
		RCCCarChange.hulkSelected = false;
		RCCCarChange.horseSelected = false;

		// Only "Main_Car" offers the helicopter button, which leads to FlyingMonsterCarController;
		// any other car shows the sitting button instead.
		if (CarObject.name == "Main_Car")
        {
            rccCarChange.carSittingButton.SetActive(false);
            HelicopterButton.SetActive(true);
        }
        else
        {
            HelicopterButton.SetActive(false);
            rccCarChange.carSittingButton.SetActive(true);
        }


		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = CarObject.transform;
		CarObject.GetComponent<RCCCarControllerV2> ().canControl = true;
		// canControl is set before KillOrStartEngine is called.
		CarObject.GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
		GameObject.Find ("RCCMainCamera").GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
	}

	public EasyJoystick easy_JoyStick;
	public EasyJoystick easy_JoyStick2;
	public RCCCarChange rccCarChange;

	/// <summary>
	/// Shows rider children 3/1 and 0, which PlayerSelect hides again when the tag is "Horse", and
	/// points the first joystick at the horse with gravity 100.
	/// </summary>
	public void HorseSelected() {

		CarObject.transform.GetChild (3).GetChild (1).gameObject.SetActive (true);
		CarObject.transform.GetChild (0).gameObject.SetActive (true);
		player.SetActive (false);
		GlobalGameHandler.inCar = true;
		playerLeaveCar = false;
		RCCCarChange.carSelectButton = true;
		RCCCarChange.selectScreen = true;
		RCCCarChange.hulkSelected = false;
		RCCCarChange.horseSelected = true;
		HelicopterButton.SetActive (false);

		easy_JoyStick.XAxisTransform = CarObject.transform;
		easy_JoyStick.YAxisTransform = CarObject.transform;
		easy_JoyStick.xAxisGravity = 100;
		easy_JoyStick.yAxisGravity = 100;

		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = CarObject.transform;
	}

	/// <summary>
	/// Enables BikeControl and rebinds the bike camera. BikeCamera.Start is called again after
	/// target and BikerMan (child 1) are set.
	/// </summary>
	public void BikeSelected() {

		player.SetActive (false);
		BikeInBtn.SetActive (false);
		HelicopterButton.SetActive (false);
		GlobalGameHandler.inCar = true;
		playerLeaveCar = false;
		RCCCarChange.carSelectButton = true;
		RCCCarChange.selectScreen = true;
		RCCCarChange.hulkSelected = false;
		RCCCarChange.horseSelected = false;
		RCCCarChange.bikeSelected = true;
		BikeLeaveButton.SetActive (true);
		CarObject.transform.GetChild (0).GetChild (3).gameObject.SetActive (true);
		CarObject.GetComponent<BikeControl> ().activeControl = true;
		CarObject.GetComponent<BikeControl> ().enabled = true;
		BikeCam.GetComponent<BikeCamera> ().target = CarObject.transform;
		BikeCam.GetComponent<BikeCamera> ().BikerMan = CarObject.transform.GetChild (1);
		BikeCam.GetComponent<BikeCamera> ().Start ();

	}

	public void HeliCopterSelected() {
		player.SetActive (false);
		GlobalGameHandler.inCar = true;

		playerLeaveCar = false;
		RCCCarChange.carSelectButton = true;
		RCCCarChange.selectScreen = true;
		RCCCarChange.hulkSelected = false;
		RCCCarChange.horseSelected = true;
		HeliLeaveButton.SetActive (true);
		HelicopterButton.SetActive (false);
		CarObject.transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
		easy_JoyStick.XAxisTransform = CarObject.transform;
		easy_JoyStick.YAxisTransform = CarObject.transform;
		// A "HeliCopter" tag binds both joysticks with gravity 0, shows the second joystick and
		// its parent's child 2, and turns rigidbody gravity off. Any other tag sets gravity 100 on
		// the first joystick only.
		if (CarObject.transform.CompareTag ("HeliCopter")) {
			easy_JoyStick.xAxisGravity = 0;
			easy_JoyStick.yAxisGravity = 0;
			easy_JoyStick2.XAxisTransform = CarObject.transform;
			easy_JoyStick2.YAxisTransform = CarObject.transform;
			easy_JoyStick2.gameObject.SetActive (true);
			easy_JoyStick2.gameObject.transform.parent.GetChild (2).gameObject.SetActive (true);
			CarObject.GetComponent<Rigidbody> ().useGravity = false;

		} else {
			easy_JoyStick.xAxisGravity = 100;
			easy_JoyStick.yAxisGravity = 100;
		}
		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().enabled = true;
		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = CarObject.transform;
		// Velocity following is turned off here; CarSelectButton turns it back on.
		GameObject.Find ("RCCMainCamera").GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = false;

	}

	/// <summary>
	/// Turns the serialized car into a helicopter by tagging it "HeliCopter" and renaming it
	/// "Heli". Because of this, the tag test below always takes the flying branch, and the
	/// "Main_Car" name checks elsewhere no longer match.
	/// </summary>
	public void FlyingMonsterCarController () {
		
		GlobalGameHandler.nearCar = true;
		car.transform.tag = "HeliCopter";
		car.transform.name = "Heli";
		CarObject = car;
		CarObject.GetComponent<FlyContorl> ().enabled = true;
		CarObject.GetComponent<RCCCarControllerV2> ().canControl = false;
		CarObject.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = false;
		CarObject.GetComponent<RCCCarControllerV2> ().engineRunning = false;
		CarObject.GetComponent<Rigidbody> ().useGravity = false;
		player.SetActive (false);
		GlobalGameHandler.inCar = true;

		playerLeaveCar = false;
		RCCCarChange.carSelectButton = true;
		RCCCarChange.selectScreen = true;
		RCCCarChange.hulkSelected = false;
		RCCCarChange.horseSelected = true;
		HeliLeaveButton.SetActive (true);
		HelicopterButton.SetActive (false);

		CarObject.transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
		Debug.Log ("Fun Flying");
		easy_JoyStick.XAxisTransform = CarObject.transform;
		easy_JoyStick.YAxisTransform = CarObject.transform;
		if (CarObject.transform.tag == "HeliCopter") {
			easy_JoyStick.xAxisGravity = 0;
			easy_JoyStick.yAxisGravity = 0;
			easy_JoyStick2.XAxisTransform = CarObject.transform;
			easy_JoyStick2.YAxisTransform = CarObject.transform;
			easy_JoyStick2.gameObject.SetActive (true);
			Debug.Log ("Fun Flying");
			easy_JoyStick2.gameObject.transform.parent.GetChild (2).gameObject.SetActive (true);
			CarObject.GetComponent<Rigidbody> ().useGravity = false;

			// Spins child 0/1 at speed 400; FlyingMonsterCarDeSelect sets it back to 0.
			CarObject.transform.GetChild (0).GetChild (1).GetComponent<TyerRotation>().speed = 400f;
		} else {
			easy_JoyStick.xAxisGravity = 100;
			easy_JoyStick.yAxisGravity = 100;
			Debug.Log ("helli off");
		}

		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().enabled = true;
		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = CarObject.transform;

	}

	/// <summary>
	/// Returns the flying car to ground driving. Child 0/0 is hidden on the current CarObject
	/// before CarObject is pointed back at car.
	/// </summary>
	public void FlyingMonsterCarDeSelect() {

		if (CarObject.GetComponent<hoMove> () != null && CarObject.GetComponent<TyerRotation> () != null ) {

			CarObject.gameObject.transform.GetChild (0).gameObject.SetActive (false);
			CarObject.GetComponent<hoMove> ().Stop ();
			Destroy (CarObject.GetComponent<hoMove> ());
			Destroy (CarObject.GetComponent<TyerRotation> ());
			CarObject.GetComponent<RCCCarControllerV2> ().enabled = true;
			CarObject.GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();

			Debug.Log ("detection false");
		}
		CarObject.transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
		car.transform.name = "Main_Car";
		CarObject = car;
		HeliLeaveButton.SetActive (false);
		HelicopterButton.SetActive (true);
		CarObject.GetComponent<FlyContorl> ().enabled = false;
		CarObject.GetComponent<RCCCarControllerV2> ().canControl = true;
		CarObject.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = true;
		CarObject.GetComponent<RCCCarControllerV2> ().engineRunning = true;
		CarObject.GetComponent<Rigidbody> ().useGravity = true;
		// Called after engineRunning and canControl are restored.
		CarObject.GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();

		GlobalGameHandler.strat_engine = true;


		CarObject.transform.GetChild (0).GetChild (1).GetComponent<TyerRotation> ().speed = 0;

		GlobalGameHandler.inCar = true;
		CarObject.tag = "Player";

		playerLeaveCar = false;
		RCCCarChange.carSelectButton = true;
		RCCCarChange.selectScreen = true;
		RCCCarChange.hulkSelected = false;
		RCCCarChange.horseSelected = false;

		// The name was just set to "Main_Car", so this branch always hides the sitting button.
		if (CarObject.name == "Main_Car")
		{
			rccCarChange.carSittingButton.SetActive(false);
		}
		else
		{
			rccCarChange.carSittingButton.SetActive(true);
		}


		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = CarObject.transform;
	}

	/// <summary>
	/// Exit handler. An object has one tag, so the Horse/Bike branch and the "Player" branch cannot
	/// both run, and a "HeliCopter" object matches neither.
	/// </summary>
	public void PlayerSelect () {
		GlobalGameHandler.inCar = false;
		player.SetActive (true);
		HeliLeaveButton.SetActive (false);
		BikeLeaveButton.SetActive (false);

		HelicopterButton.SetActive (false);
		RCCCarChange.carSelectButton = false;

		playerLeaveCar = true;
		RCCCarChange.selectScreen = false;
		RCCCarChange.hulkSelected = true;
		RCCCarChange.bikeSelected = false;
		// Gravity is restored for every vehicle because the helicopter modes turn it off.
		CarObject.GetComponent<Rigidbody> ().useGravity = true;

		if (CarObject.transform.CompareTag ("Horse")) {
			CarObject.transform.GetChild (3).GetChild (1).gameObject.SetActive (false);
			CarObject.transform.GetChild (0).gameObject.SetActive (false);
		} else if (CarObject.transform.CompareTag ("Bike")) {
			CarObject.transform.GetChild (0).GetChild (3).gameObject.SetActive (false);
			CarObject.GetComponent<BikeControl> ().activeControl = false;
			CarObject.GetComponent<BikeControl> ().enabled = false;
		}
		if (CarObject.transform.CompareTag ("Player")) {
			CarObject.GetComponent<RCCCarControllerV2> ().canControl = false;
			CarObject.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = false;
			CarObject.GetComponent<RCCCarControllerV2> ().engineRunning = false;
		}

		rccCarChange.carSittingButton.SetActive (false);
		// The second joystick and its sibling are hidden whatever the mode was.
		easy_JoyStick2.gameObject.SetActive (false) ;
		easy_JoyStick2.gameObject.transform.parent.GetChild (2).gameObject.SetActive (false);

		RCCCarChange.horseSelected = false;

	}
}
