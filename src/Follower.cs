using UnityEngine;

public class Follower : MonoBehaviour {
	
	public Vector3 offset;
	
	private	Transform player;
	
	
	void Awake(){
		// An object tagged Player must exist when this wakes.
		player=GameObject.FindWithTag("Player").transform;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=player.position+offset;//构建摄像机的位置+偏移量=
	}
}
