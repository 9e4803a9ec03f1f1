using UnityEngine;

public class TyerRotation : MonoBehaviour {

	public float speed;

	// Spins the wheel or rotor about its own axis, speed degrees a second.
	void Update () {
		Vector3 euler = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3 (euler.x, euler.y + speed * Time.deltaTime, euler.z);
	}
}
