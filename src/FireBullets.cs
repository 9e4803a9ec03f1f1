using UnityEngine;


public class FireBullets : MonoBehaviour {
  public GameObject playerBullet;
  public GameObject spawnPoint;
  
  public void OnFireButtonDown(){
    // play shooting animation
    PlayerManager.Target.GetComponent<Animator>().Play("shoot");
    
    GameObject currBullet;
    // create a new bullet prefab
    currBullet = Instantiate(playerBullet, spawnPoint.transform);
    // Unparent so the bullet keeps its spawn pose but stops following the spawn point.
    currBullet.transform.parent = null;
  }
}
