/*
 * Applies kick damage from "PlayerKick"-tagged colliders: 35 on level 0 and 25 otherwise. It then
 * makes the rigidbody kinematic and ignores kicks for 2 seconds. From 100 health, three kicks are
 * needed on level 0 and four elsewhere.
 */
using UnityEngine;
using System.Collections;

public class HitPoliceByPlayer : MonoBehaviour {
    bool NextKick;
    bool waitingForNextKick;

    IEnumerator waitForNextKickPower (){
    
        yield return new WaitForSeconds (2);
        GetComponent<Rigidbody> ().isKinematic = false;
		this.waitingForNextKick = false;
	}
    void OnCollisionEnter(Collision hit) {
        if (hit.transform.tag == "PlayerKick" && !this.waitingForNextKick) {  
            if (GlobalGameHandler.LevelNo == 0)
            {
				this.transform.GetComponent<EnemyHealthController> ().healthValue -= 35;
            }
            else
            {
				this.transform.GetComponent<EnemyHealthController> ().healthValue -= 25;
            }

            GetComponent<Animator>().Play("big_hit_to_head");
			this.waitingForNextKick = true;
			GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine (waitForNextKickPower	());
		}
	}
	
}
