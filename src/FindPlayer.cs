/*
 * Chases PlayerManager.Target with a NavMeshAgent, updating the destination every frame, and turns
 * to face the target on the horizontal plane.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using EVP;
public class FindPlayer : MonoBehaviour {

    Vector3 deltaPos;

    UnityEngine.AI.NavMeshAgent agent;
	void Start () {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();

		agent.destination = PlayerManager.Target.transform.position;
	
	}
    // Update is called once per frame
    void Update () {

		agent.destination = PlayerManager.Target.transform.position;

		deltaPos = PlayerManager.Target.transform.position - transform.position;
			// Zeroing y keeps the turn to yaw only. At 60 fps the Slerp factor is about 8/60,
			// roughly 0.13 of the remaining angle per frame.
			deltaPos = new Vector3 (deltaPos.x, 0, deltaPos.z);
			Quaternion q = Quaternion.LookRotation (deltaPos, this.transform.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * 8);
	}
}
