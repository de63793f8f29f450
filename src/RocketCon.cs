/*
 * Explodes a projectile on touching any trigger not tagged Player: it spawns the explosion prefab
 * with a random Z rotation, then destroys itself.
 */
using UnityEngine;

public class RocketCon : MonoBehaviour {
    public GameObject expLosion;
	// Use this for initialization
	void Start () {
 	}
	
	// Update is called once per frame
	void Update () {	
    }

    void OnExplode() {
        Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0, 360));
        Instantiate(expLosion, transform.position, randomRotation);
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag != "Player"){
            OnExplode();
            Destroy(gameObject);
        }
    }
}
