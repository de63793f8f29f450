/*
 * Performs a jump when jumpmove is called: it fires the Animator's jump trigger, plays a random
 * jump clip at the object's position, adds a small upward force and sets the jump flag, with Start
 * caching the Animator beforehand.
 */
using UnityEngine;





public class Buttonps : MonoBehaviour {

	public float moveForce = 55f;		
	public float jumpForce = 0.2f;		
	public float maxspeed =5f;			
	
	private float speed = 30f;
	
	public bool move=true;
	
	private Animator anim;
	private bool jump  = false;
	public AudioClip[] jumpClips;
	public Transform groundCheck;
	
	public AudioClip bulledSound;
	public Rigidbody2D rocket_bl;
	public Transform rocketPosition_bl;
	
	
	private bool fx=false;
	private bool leftDires=false;
	private bool rightDires=false;
	
	//boombs
	public AudioClip boombsAways;
	public GameObject bomb;
	private GUITexture bombHUD;
	
	// Use this for initialization
	void Start () {
			anim=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	

	
	
	public void jumpmove(){
		anim.SetTrigger("jump");
		// The int overload of Random.Range excludes the upper bound, so i is a valid index, but an
		// empty jumpClips array throws here.
		int i=Random.Range(0,jumpClips.Length);
		AudioSource.PlayClipAtPoint(jumpClips[i],transform.position);
		
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0,0.5f));
		jump =true;
		
		
	}
	
	
}
