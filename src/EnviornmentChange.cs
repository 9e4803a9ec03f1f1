using UnityEngine;

/// <summary>
/// Holds the day, night and destruction texture sets; no behaviour here yet.
/// </summary>
public class EnviornmentChange : MonoBehaviour {

	public Material[] materials;
	public Texture[] day_Texture;
	public Texture[] night_Texture;
	public Texture[] destruction_Texture;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
