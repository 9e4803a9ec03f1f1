/*
 * Sends this NavMeshAgent running to civilliaDestination and, except on level 3, destroys it once
 * its x is near enough.
 */
using UnityEngine;

public class CivilianRunToDestination : MonoBehaviour {

	public Transform civilliaDestination;
	private UnityEngine.AI.NavMeshAgent civillian;
	void Start () {
		civillian = GetComponent<UnityEngine.AI.NavMeshAgent>();  
		civillian.destination=civilliaDestination.position;
		GetComponent<Animator>().Play("Run");
	}
	
	// Update is called once per frame
	void Update () {

		if (GlobalGameHandler.LevelNo != 3) {

			// Only x is compared. With a destination at x 10, the civilian is removed at x 13 or
			// less, whatever its z.
			if (civillian.transform.position.x <= civilliaDestination.transform.position.x + 3f) {
				Destroy (this.gameObject);
			} 
		}
	}
}
