// Stand-in for the bike asset's controller and camera: whether the rider controls the bike, and
// what the camera follows; there is no riding physics or view here.
using UnityEngine;

public class BikeControl : MonoBehaviour {
	public bool activeControl;
}

public class BikeCamera : MonoBehaviour {
	public Transform target;
	public Transform BikerMan;

	/// <summary>
	/// The camera would take up its target and rider here; with no view there is nothing to set.
	/// </summary>
	public void Start () {
	}
}
