/*
 * When a "Player"-tagged collider enters this trigger, it takes one point from
 * GlobalGameHandler.damage_player and plays a hit animation. Further entries are ignored for 2
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyDemageToPlayer : MonoBehaviour {
	/// <summary>
	/// Cleared on a hit and set again by the coroutine, so one punch counts once.
	/// </summary>
	private bool punchDemageDoneOnce = true;
	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.CompareTag ("Player") && punchDemageDoneOnce) {

			punchDemageDoneOnce = false;
			GlobalGameHandler.damage_player--;
			col.GetComponent<Animator> ().Play ("big_hit_to_head");
			StartCoroutine (WatiForSeconds());
		}
	}
	IEnumerator WatiForSeconds () {
		yield return new WaitForSeconds (2f);
		punchDemageDoneOnce = true;
	}
}
