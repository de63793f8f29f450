using UnityEngine;

public class MoveController : MonoBehaviour {
	
	//摇杆的横向位置，-1 到 1；这里摇杆就是 Horizontal 轴
	public float joyPositionX;
	
	// Update is called once per frame
	void Update () {
		joyPositionX=Input.GetAxis("Horizontal");
	}
}
