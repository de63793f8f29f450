using UnityEngine;
using UnityEngine.SceneManagement;

public class KillTarggerCon : MonoBehaviour {
	
	public GameObject splash;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// The player falling in reloads LevelGame; anything else gets a splash and is destroyed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player")
		{
		//主角掉落
		
		SceneManager.LoadScene("LevelGame");
		}else{
		Instantiate(splash,col.transform.position,transform.rotation);
		Destroy(col.gameObject);
		
		}
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
