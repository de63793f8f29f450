using UnityEngine;

public class ScoreShowd : MonoBehaviour {
    public GameObject guiCopy;
    // Use this for initialization
    void Awake() {
        transform.position = new Vector3(guiCopy.transform.position.x, guiCopy.transform.position.y - 0.005f, guiCopy.transform.position.z - 1);
    }

    // Update is called once per frame
    void Update() {
        // GetComponent<>();得到字体组件
        // GUIText.text = "" +"",表示获取色当我文本，因为数字类型无法赋值到文本文当中。
        GetComponent<GUIText>().text = guiCopy.GetComponent<GUIText>().text;
    }
}
