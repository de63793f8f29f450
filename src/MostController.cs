/*
 * Sets the MostAction animator bool for a single frame about every 10 seconds, and BoofUp spawns
 * the first five Boof prefabs at BoofPos, pushing each one with the same force.
 */
using UnityEngine;

public class MostController : MonoBehaviour {
	
	private float timer;
	private Animator anim;
	
	public GameObject[] Boof;
	
	public Transform BoofPos;
	
	public GameObject Forces;
	
	public float boofForce=100;
	
	// Use this for initialization
	void Start () {
		anim=gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	timer+=Time.deltaTime;
	if(timer>=10)
		{
			anim.SetBool("MostAction",true);
			timer=0;
		}else{
			anim.SetBool("MostAction",false);
			
		}
	}
	
	//魔王发起攻击实现
	public void BoofUp(){
		
	for(int i=0;i<5;i++)
		{
			GameObject boof=(GameObject)Instantiate(Boof[i],BoofPos.position,Quaternion.identity);
			
			// The direction is BoofPos's world position measured from the origin and normalized,
			// so it is the same for all five spawns.
			Vector3 force=BoofPos.position.normalized*boofForce;
			
			boof.GetComponent<Rigidbody2D>().AddForce(force);

		}
	}
}
