/*
 * Only logs a message when this object's collider starts touching another.
 */
using UnityEngine;

public class CollisionDetectionToPolice : MonoBehaviour {
	

	void OnCollisionEnter () {
				
		Debug.Log ("Yup i m in now");

	}
}
