using UnityEngine;

/// <summary>
/// Spins a crashing helicopter while enabled.
/// </summary>
public class RotationObject : MonoBehaviour {

	public float speed = 180f;

	void Update () {
		Vector3 euler = transform.eulerAngles;
		transform.eulerAngles = new Vector3 (euler.x, euler.y + speed * Time.deltaTime, euler.z);
	}
}
