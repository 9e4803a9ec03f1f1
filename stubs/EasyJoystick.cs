// Stand-in for the EasyJoystick touch joystick asset: it holds the transforms the stick steers and
// how fast each axis springs back; there is no touch input here.
using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	public Transform XAxisTransform;
	public Transform YAxisTransform;
	public float xAxisGravity;
	public float yAxisGravity;
}
