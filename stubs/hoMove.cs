// Stand-in for the hoMove path mover asset: its paths are not rebuilt, so it only knows whether it
// still moves.
using UnityEngine;

public class hoMove : MonoBehaviour {

	public void Stop () {
		enabled = false;
	}
}
