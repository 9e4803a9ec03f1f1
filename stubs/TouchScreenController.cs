// Stand-in for the touch camera control asset: it turns the camera only while enabled; there is
// no touch input here.
using UnityEngine;

public class TouchScreenController : MonoBehaviour {
}
