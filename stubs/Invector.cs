// Stand-in for the Invector melee and HUD asset: the weapon's damage and the HUD's damage flash
// image and colour, with no combat or drawing.
using UnityEngine;
using UnityEngine.UI;

public class vMeleeWeapon : MonoBehaviour {
	public vDamage damage = new vDamage ();
}

public class vDamage {
	public int value;
}

public class vHUDController : MonoBehaviour {
	public Image damageImage;
	public Color flashColour;
}
