/*
 * Keeps an enemy's health, starting at 100, and mirrors it on a fill image. Other scripts such as
 * HitPoliceByPlayer lower healthValue directly. At zero or below it runs the death sequence once:
 * retag to "Dead", stop hoMove, decrement LevelTargetCount, and for helicopters spin and fall with
 * fire effects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyHealthController : MonoBehaviour {

	public Image health;
	public float healthValue;
	public bool isHealthZero;
	public bool IsHeli;

	public GameObject[] fire;

	void Start () {

		foreach (GameObject fireInstance in fire) {
			fireInstance.SetActive (false);
		}
		healthValue = 100;
	}

	void Update () { 

		// fillAmount is health divided by 100, so 35 gives 0.35.
		health.fillAmount = healthValue * 0.01f;

		// isHealthZero makes the death sequence run only once.
		if (healthValue <= 0 && !isHealthZero) {
		
			gameObject.transform.tag = "Dead";
			if (IsHeli) {
				GetComponent<RotationObject> ().enabled = true;
				GetComponent<Rigidbody> ().useGravity = true;
				// Helicopters need at least three fire entries: 0 and 1 are shown now and 2 after
				// 5 seconds.
				fire[0].SetActive (true);
				fire[1].SetActive (true);

				StartCoroutine(waitfoRotate());
			}

			// Missing components throw here, and the empty catch lets the target count below still
			// be decremented.
			try{
				Destroy (GetComponent<MapMarker> ());
				GetComponent<hoMove> ().enabled = false;
				GetComponent<hoMove>().Stop();
				Destroy (GetComponent<hoMove> ());
			}
			catch (System.Exception){
				
			}
			GlobalGameHandler.LevelTargetCount--;
			isHealthZero =true;
					StartCoroutine (waitforLevel ());
		}

	}

	IEnumerator waitfoRotate () {
	
		yield return new WaitForSeconds (5);
		fire [2].SetActive (true);
		yield return new WaitForSeconds (8);
		fire [0].SetActive (false);
		fire [1].SetActive (false);
	}
	public void OnFire(){
	}
	IEnumerator waitforLevel () {

		yield return new WaitForSeconds (2);

		try{
			health.gameObject.transform.parent.gameObject.SetActive(false);
		}
		catch(System.Exception){
			
		}
	
		yield return new WaitForSeconds (5);

		try{
			if (GetComponent<RotationObject> () != null) {
															GetComponent<RotationObject> ().enabled = false;
														}
		}
		catch (System.Exception){
		}

		// The target that brings the count to 0 sets LevelSuccessFlag about 7 seconds after its
		// death.
		if (GlobalGameHandler.LevelTargetCount == 0 && GlobalGameHandler.LevelSuccessFlag == false) {
			GlobalGameHandler.LevelSuccessFlag = true;

		}
		yield return new WaitForSeconds (1);

	}
}
