using UnityEngine;

public class LayBoomUI : MonoBehaviour {
	
	//boombs
	public AudioClip boombsAways;
	public GameObject bomb;
	/// <summary>
	/// Shared bomb stock; other scripts read and decrement it directly.
	/// </summary>
	public int boombCount=12;
	private GUITexture bombHUD;
	
	// Use this for initialization
	void Awake () {
		bombHUD =GameObject.Find("UI_BoombHUD").GetComponent<GUITexture>();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
