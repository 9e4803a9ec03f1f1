/*
 * Enemy helicopter gun. It acts only while the player rides a "HeliCopter"-tagged CarObject and
 * this enemy has health left. Within ShootDistance it faces the player and fires one
 * EnemyBulletDefault from each BulletPos.
 */
using UnityEngine;

public class HeliCopterController : MonoBehaviour
{

    public Transform player;

    public float ShootDistance =36;
    /// <summary>
    /// The first shot comes after 1.2 seconds; later shots come every 2 seconds.
    /// </summary>
    public float timer = 1.2f;

    public GameObject EnemyBulletDefault;
    public GameObject[] BulletPos;

    private bool lastBullet;

    void Awake()
    {
    }

    void BulletInstaniate()
    {  
		if (GetComponent<EnemyHealthController> ().healthValue <= 0) {
			return;
		}
		foreach (GameObject pos in BulletPos) {
			Instantiate (EnemyBulletDefault, pos.transform.position, pos.transform.rotation);
		}
    }



    void EnemyShoot()
    {
        BulletInstaniate();
    }

    void Start()
    {
        if (player == null)
        {
            player = GameObject.Find("Main Player").transform;
        }
    }

    void Update()
    {

		if (BuutonFunctionHandler.CarObject == null || !BuutonFunctionHandler.CarObject.transform.CompareTag("HeliCopter") || GetComponent<EnemyHealthController>().healthValue <= 0) {
			return;
		}
		// The target is replaced every frame, so the lookup in Start matters only before the first
		// frame.
		player = BuutonFunctionHandler.CarObject.transform;
        if (Vector3.Distance(transform.position, player.position) <= ShootDistance)
        {
            transform.LookAt(player);
            // The timer runs only while in range, so leaving range pauses it.
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = 2;
                EnemyShoot();
            }
        }

    }
}
