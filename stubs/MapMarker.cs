// Stand-in for the minimap marker asset: the marker shows while the component is enabled; there
// is no minimap here.
using UnityEngine;

public class MapMarker : MonoBehaviour {
}
