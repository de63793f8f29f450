using UnityEngine;

public class Score_b : MonoBehaviour {
	// Use this for initialization
	void Start () {
 	}
	
	// Update is called once per frame
	void Update () {
        // 得到显示炸弹个数的文本组件
        GetComponent<GUIText>().text = "X" + GameObject.Find("Player").GetComponent<LayBoomUI>().boombCount.ToString();
    }
}
