/*
 * Caches the CharacterController and logs impact's magnitude every frame. Nothing here changes
 * impact, so the log shows 0.
 */
using UnityEngine;

public class ImpactReciever : MonoBehaviour
{

    CharacterController character;
    float mass = 3.0F;
    Vector3 impact = Vector3.zero;
    void Start()
    {
        character = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(impact.magnitude);
    }
}
