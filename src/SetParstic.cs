using UnityEngine;

public class SetParstic : MonoBehaviour {
    // 定义层名称属性
    public string sortingLayerName;

	// Use this for initialization
	void Start () {
 	}
	
	// Update is called once per frame
	void Update () {
        // 得到粒子系统的组价，调用相应的功能
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
    }
}
