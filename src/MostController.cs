using UnityEngine;

public class MostController : MonoBehaviour {
	
	private float timelnito;
	private Animator most;
	
	public GameObject[] Boof;
	
	public Transform BoofPos;
	
	public GameObject Forces;
	
	public float boofForce=100;
	
	// Use this for initialization
	void Start () {
		most=gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	timelnito+=Time.deltaTime;
	// Every 10 seconds MostAction is true for one frame only.
	if(timelnito>=10)
		{
			most.SetBool("MostAction",true);
			timelnito=0;
		}else{
			most.SetBool("MostAction",false);
			
		}
	}
	
	//魔王发起攻击实现
	public void BoofUp(){
		
		Vector3 bp=BoofPos.position;
		
	// Boof must hold five or more prefabs.
	for(int i=0;i<5;i++)
		{
			GameObject bpS=(GameObject)Instantiate(Boof[i],bp,Quaternion.identity);
			
			// Direction is BoofPos's world position normalized: (3,4,0) gives (60,80,0).
			Vector3 boofPos=BoofPos.position.normalized*boofForce;
			
			bpS.GetComponent<Rigidbody2D>().AddForce(boofPos);

		}
	}
}
