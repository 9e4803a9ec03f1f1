/*
 * When a collider tagged "bullet" hits this object, the HUD damage image is enabled and set to the
 * flash colour.
 */
using UnityEngine;
using EVP;

public class HitEffects : MonoBehaviour
{

    public vHUDController hud; 
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other) {
        Debug.Log("in collision");
        if (other.collider.tag == "bullet")
        {
            Debug.Log(other.gameObject.tag);
            hud.damageImage.enabled = true;
            hud.damageImage.color = hud.flashColour;
        }
    }
}
