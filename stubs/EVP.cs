// Stand-in for the EVP vehicle camera asset: only its smooth-follow setting; there is no view here.
using UnityEngine;

namespace EVP {

	public class VehicleCameraController : MonoBehaviour {
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		public class SmoothFollowSettings {
			public bool followVelocity;
		}
	}
}
