/*
 * Toggles GlobalGameHandler.locked and the target's TouchScreenController. Locking disables touch
 * control; unlocking enables it and shows the hand object for five seconds.
 */
using UnityEngine;
using System.Collections;
using EVP;
using UnityStandardAssets.ImageEffects;
public class CameraSwitch : MonoBehaviour {

	public GameObject Camera;
	public GameObject hand;
	public void OnCameraSwitch () {
		if (!GlobalGameHandler.locked) {
			GlobalGameHandler.locked = true;
			PlayerManager.Target.GetComponent<TouchScreenController> ().enabled = false;
		}
		else {
			GlobalGameHandler.locked = false;
			hand.SetActive (true);
			PlayerManager.Target.GetComponent<TouchScreenController> ().enabled = true;
			// Stopping earlier coroutines restarts the five-second timer, so quick toggles cannot
			// hide the hand early.
			StopAllCoroutines ();
			StartCoroutine (handwait());
		}
	}
	IEnumerator handwait () {
		yield return new WaitForSeconds (5f);
		hand.SetActive (false);
	}
	
}
