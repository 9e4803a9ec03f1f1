/*
 * Holds a flying vehicle steady. Each frame while enabled it keeps only yaw and zeroes linear and
 * angular velocity. On a collision it waits 1 second, makes the body kinematic for 1 second, then
 * resets again.
 */
using UnityEngine;
using System.Collections;

public class FlyContorl : MonoBehaviour {

	Transform myTransform;
	Rigidbody m_rigidbody;
	Vector3 euler;

	void Start () {
		myTransform = transform;
		euler = myTransform.eulerAngles;
		m_rigidbody = transform.GetComponent<Rigidbody>();

	}


	void Update () {
			if (!this.isActiveAndEnabled) {
				return;
			}
			RestCar ();
	
	}
		public void RestCar(){
			Vector3 euler = transform.localEulerAngles;
			
			m_rigidbody.MoveRotation (Quaternion.Euler (0, euler.y, 0));
		
			m_rigidbody.velocity = Vector3.zero;
			m_rigidbody.angularVelocity = Vector3.zero;
		}

	/// <summary>
	/// Unity sends collision events to disabled behaviours, so this check stops them acting while
	/// the flying mode is off.
	/// </summary>
	public void OnCollisionEnter (Collision col) {
		if (!this.isActiveAndEnabled) {
			return;
		}
		Debug.LogError (col.collider.gameObject.name);
		StartCoroutine (IsKinmaticChange ());
	}
	IEnumerator IsKinmaticChange (){
		yield  return new  WaitForSeconds (1);
		m_rigidbody.isKinematic = true; 
		yield  return new  WaitForSeconds (1);
		m_rigidbody.isKinematic = false; 
		RestCar();
	}
}
