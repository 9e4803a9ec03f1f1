/*
 * While the axe sits under "Main Player", its vMeleeWeapon damage is set to 25 every frame. When
 * its parent has no parent, the parent's MapMarker is enabled.
 */
using UnityEngine;

public class DamageAxe : MonoBehaviour {
	private GameObject mainplayer;
	void Start () {
		mainplayer = GameObject.Find ("Main Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (this.transform.IsChildOf (mainplayer.transform)) {
			this.GetComponent<vMeleeWeapon>().damage.value = 25;
		}


		if (this.transform.parent.parent == null) {
			this.transform.parent.gameObject.GetComponent<MapMarker> ().enabled=true;
		}
	}
}
