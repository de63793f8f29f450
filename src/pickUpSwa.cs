/*
 * Waits delay seconds after Start, then spawns one pickup prefab chosen at random at the spawner's
 * position; because Random.Range excludes its max, the index stays inside pickups.
 */
using UnityEngine;
using System.Collections;

public class pickUpSwa : MonoBehaviour {
	
	public GameObject[] pickups;		//道具：血包和炸弹包
	public float delay=5f;			//每次生成前等待的秒数
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DeliverPickup());
	}
	
	//等待后，在生成器的位置随机生成一个道具
	public IEnumerator DeliverPickup(){
		yield return new WaitForSeconds(delay);
		int i=Random.Range(0,pickups.Length);
		Instantiate(pickups[i],transform.position,Quaternion.identity);
	}
}
