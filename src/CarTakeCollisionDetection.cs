/*
 * Placed on vehicle triggers. While "Main Player" stays inside and isn't riding, it publishes this
 * vehicle as BuutonFunctionHandler.CarObject and shows the matching entry button; leaving hides
 * all three buttons.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CarTakeCollisionDetection : MonoBehaviour {

	void OnTriggerStay(Collider hit) {

		// Any tag other than Horse, HeliCopter or Bike is treated as a car.
		if (hit.name == "Main Player" && !GlobalGameHandler.inCar && !this.gameObject.CompareTag("Horse") && !this.gameObject.CompareTag("HeliCopter") && !this.gameObject.CompareTag("Bike")) {

			Debug.Log ("this.gameObject.CompareTag = " + this.gameObject.tag);
			GlobalGameHandler.nearCar = true;
			BuutonFunctionHandler.CarObject = this.gameObject;
			BuutonFunctionHandler.carButton.SetActive (true);
		}
		else if (hit.name == "Main Player" && !GlobalGameHandler.inCar && this.gameObject.CompareTag ("Horse")) {
			BuutonFunctionHandler.CarObject = this.gameObject;
			GlobalGameHandler.nearCar = true;
		}
		else if (hit.name == "Main Player" && !GlobalGameHandler.inCar && this.gameObject.CompareTag ("HeliCopter")) {
			BuutonFunctionHandler.CarObject = this.gameObject;
			GlobalGameHandler.nearCar = true;
			BuutonFunctionHandler.HelicopterButton.SetActive (true); 
		}
		else if (hit.name == "Main Player" && !GlobalGameHandler.inCar && this.gameObject.CompareTag ("Bike")) {
			BuutonFunctionHandler.CarObject = this.gameObject;
			GlobalGameHandler.nearCar = true;
			BuutonFunctionHandler.BikeInBtn.SetActive (true); 
		}
	}
	void OnTriggerExit (Collider hit) {

		// The inCar check leaves the buttons as the enter handlers set them when the trigger is
		// left while riding.
		if (hit.name == "Main Player" && !GlobalGameHandler.inCar) {
			GlobalGameHandler.nearCar = false;
			Debug.Log ("carButtonInCarTakeCollision = " + BuutonFunctionHandler.carButton.name);
			BuutonFunctionHandler.carButton.SetActive (false);
			BuutonFunctionHandler.HelicopterButton.SetActive (false);
			BuutonFunctionHandler.BikeInBtn.SetActive (false);
		}
	}
}
