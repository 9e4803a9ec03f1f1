/*
 * Toggles GlobalGameHandler.pistolSelected between the pistol (guns[0]) and the rifle (guns[1]).
 * It shows the matching model, sets the Pistol/Rifle animator bools and plays the idle state; the
 * bullet text is shown only for the rifle.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class GunSwitch : MonoBehaviour {

    public GameObject[] guns;
    public Text bulletNumberText;
    private Animator targetAnimator;
    void Start () {

		Debug.Log ("Target = " + PlayerManager.Target.name);
		// The animator is cached once, so PlayerManager.Target must already be set when this Start
		// runs.
		targetAnimator = PlayerManager.Target.GetComponent<Animator>();
    }	
    public void SelectGun()
    {
        GlobalGameHandler.pistolSelected = !GlobalGameHandler.pistolSelected;
        if (GlobalGameHandler.pistolSelected)
        {
            bulletNumberText.gameObject.SetActive(false);
            guns[0].SetActive(true);
            guns[1].SetActive(false);
			Debug.Log ("Pistol =" + targetAnimator.GetBool ("Pistol"));
			Debug.Log ("Rifle =" + targetAnimator.GetBool ("Rifle"));
			targetAnimator.SetBool ("Pistol",true);
			targetAnimator.SetBool ("Rifle",false);
			targetAnimator.Play ("Pistol Idle");
        }
        else
        {
            bulletNumberText.gameObject.SetActive(true);
			// The text is refreshed only on switching; a count of 30 shows "30".
			bulletNumberText.text = string.Empty + GlobalGameHandler.bulletCount;
            guns[0].SetActive(false);
            guns[1].SetActive(true);
			targetAnimator.SetBool ("Pistol",false);
			targetAnimator.SetBool ("Rifle",true);
			targetAnimator.Play ("Rifle Idle");

        }
    }
}
