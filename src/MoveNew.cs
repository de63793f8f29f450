/*
 * Handles the player's jump, shot and bomb actions as public methods, while Update reads the
 * joystick x from MoveController to set the facing flag fx that attackone uses. The bomb count
 * lives on the LayBoomUI component, and boombs reads and decrements it there and toggles the bomb
 * HUD, so the local boombCount is only a copy.
 */
using UnityEngine;

public class MoveNew : MonoBehaviour {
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
	
	MoveController moves;
	
	private int boombCount;
	// Use this for initialization
	void Awake () {
		anim=GetComponent<Animator>();
		
		bombHUD =GameObject.Find("UI_BoombHUD").GetComponent<GUITexture>();
		moves=GetComponent<MoveController>();
		
		boombCount=GetComponent<LayBoomUI>().boombCount;
	}
	

	//在Unity界面的Behaviour的AttackOne上设定了监听，直接调用即可
	//跳跃上部弹道实现
	public void jumpattack(){
		// Jumps only while below y 16.65, and it sets vertical velocity to 10 directly instead of
		// adding force.
		if(gameObject.transform.position.y<16.65f)
		{
		print("跳跃");
		anim.SetTrigger("jump");
		int i=Random.Range(0,jumpClips.Length);
		AudioSource.PlayClipAtPoint(jumpClips[i],transform.position);
		GetComponent<Rigidbody2D>().velocity=new Vector3(0,10,0);
		jump =true;

		}
	}

	public void attackone(){
	
	anim.SetTrigger("shoot");
	AudioSource.PlayClipAtPoint(bulledSound,
				transform.position);
				
				// When fx is true (last joystick x negative), the rocket fires at +speed (30 units
				// per second) with scale 1; otherwise it fires at -30 with scale -1, and each
				// rocket is destroyed after 2 seconds.
				if(fx){
						Rigidbody2D rocket=Instantiate(rocket_bl,
						rocketPosition_bl.position,Quaternion.identity) as Rigidbody2D;
						rocket.gameObject.transform.localScale=new Vector3(1,1,1);
						rocket.velocity=new Vector2(speed,0);
						Destroy(rocket.gameObject,2.0f);
				}else{
							Rigidbody2D rocket=Instantiate(rocket_bl,rocketPosition_bl.position,
							Quaternion.identity) as Rigidbody2D;
							rocket.transform.localScale=new Vector3(-1,1,1);
							rocket.velocity=new Vector2(-speed,0);
							Destroy(rocket.gameObject,2.0f);
					}
	
	}
	
	public void boombs(){	

						boombCount=GetComponent<LayBoomUI>().boombCount;
						if(boombCount>0){
							GetComponent<LayBoomUI>().boombCount--;
							AudioSource.PlayClipAtPoint(boombsAways,transform.position);
								Instantiate(bomb,transform.position,transform.rotation);
						
							}
						
						boombCount=GetComponent<LayBoomUI>().boombCount;
						// Example: with a count of 1, a bomb spawns, the count drops to 0 and the
						// HUD is hidden; at 0 nothing spawns.
						bombHUD.enabled=(boombCount>0);
			
	}

	void Update () {
		float x=moves.joyPositionX;
		if(x>0){
			fx=false;
		}
		
		// An x of exactly 0 keeps the last facing, and z is reset to 0 only in this branch.
		if(x<0){
			fx=true;
		
		
		transform.position=new Vector3(transform.position.x,transform.position.y,0);
		}
		
	}
	
	
	
}
