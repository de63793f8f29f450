/*
 * Spawns a random prefab from enims at this transform after spawnDelay seconds and then every
 * spawnTime seconds, playing every child particle system each time.
 */
using UnityEngine;

public class swena : MonoBehaviour {
    public GameObject[] enims;
    public float spawnTime = 5;
    public float spawnDelay = 3;
    // Use this for initialization
    void Start() {
        InvokeRepeating("spawner", spawnDelay, spawnTime);
    }

    void spawner()
    {
        foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) {
            p.Play();
        }
        //生成随机敌人
        int enimsIndex = Random.Range(0, enims.Length);
        Instantiate(enims[enimsIndex], transform.position, transform.rotation);
    }
    // Update is called once per frame
    void Update () {	
	
	}

}
