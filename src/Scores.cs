using UnityEngine;

public class Scores : MonoBehaviour {
    // 分数
    public int score;
    // Use this for initialization
    void Start () {
 	}
	
	// Update is called once per frame
	void Update () {
        // GetComponent<>();得到字体组件
        // GUIText.text = "" +"",表示获取色当我文本，因为数字类型无法赋值到文本文当中。
        GetComponent<GUIText>().text = "Score：" + score;
    }
}
