/*
 * Draws on-screen IMGUI buttons for moving, jumping, firing rockets and dropping bombs, and
 * applies them to the player. The local pressed flag records whether any button reported a press
 * in the current OnGUI pass. If none did and the bomb did not fire, speed, move, jump and the
 * direction flags are cleared. Update keeps pushing up while jump is set, and fx decides rocket
 * direction and whether horizontal velocity is zeroed.
 */
using UnityEngine;

public class MovePlayerCons : MonoBehaviour {
	
	
	//不同平台按钮的控制实现
	
	//平台左移动
	private Rect leftjump;
	
	//平台右移动
	private Rect rightjump;
	
	//平台跳
	private Rect jumpstart;
	
	public int widthbutton=145;
	public Texture2D lefture;
	public Texture2D righture;
	public Texture2D jumpure;
	public Texture2D attackure;
	public Texture2D atture2ure;
	
	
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
		
		
		bombHUD =GameObject.Find("UI_BoombHUD").GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		 // Adds jumpForce (0.2 by default) upward each frame while jump is set; the no-press
		 // branch in OnGUI clears jump.
		 if(jump){
			gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,jumpForce));
		}
	
	}
	
	/// <summary>
	/// Steps 0.1 units right in local space, faces scale x 1 and sets animator speed 0.2; the
	/// righture button calls it.
	/// </summary>
	public void moveleft(){
		
		transform.Translate(0.1f,0,0);
		anim.SetFloat("speed", 0.2f);
		transform.localScale=new Vector3(1,1,1);
		
	}
	
	void OnGUI(){
		bool pressed=false;
		//left移动按钮
		//按下左键后实现主角的左移动
		if(GUI.RepeatButton(new Rect(Screen.width-(Screen.width-80),
		                        Screen.height-145,widthbutton,widthbutton),lefture)){
			// Screen.width-(Screen.width-80) is always 80, so the buttons sit at fixed pixel x
			// positions (80, 270, 1314, 1506, 1708) and a fixed height above the bottom edge;
			// RepeatButton reports true on each pass while held.
			fx=false;
			rightDires=false;
			pressed=true;
			
			moveright();
			}
		
		
		if(GUI.RepeatButton(new Rect(Screen.width-(Screen.width-270),
		                             Screen.height-145,widthbutton,widthbutton),righture)){
			fx=true;
			leftDires=false;
			pressed=true;
			moveleft();
			}
		
		
		// Jump moves the player 5 units up with Translate; setting jump makes Update add jumpForce
		// upward each frame.
		if(GUI.Button(new Rect(Screen.width-(Screen.width-1314),
		                       Screen.height-185,widthbutton,widthbutton),jumpure)){
				anim.SetTrigger("jump");
				int i=Random.Range(0,jumpClips.Length);
				AudioSource.PlayClipAtPoint(jumpClips[i],transform.position);
				transform.Translate(0,5,0);
				jump =true;
				pressed=true;
			}
		
		
		
			//跳左移的实现中
		if(rightDires && jump){
			anim.SetTrigger("jump");
			anim.SetTrigger("jump");
			int i=Random.Range(0,jumpClips.Length);
			AudioSource.PlayClipAtPoint(jumpClips[i],transform.position);
			
			transform.Translate(-0.2f,5,0);
			
			
		}
		
		//跳右移的动作
		if(leftDires && jump){
			anim.SetTrigger("jump");
			anim.SetTrigger("jump");
			int i=Random.Range(0,jumpClips.Length);
			AudioSource.PlayClipAtPoint(jumpClips[i],transform.position);
			
			transform.Translate(0.2f,5,0);
			
			
		}
		
		
		//发炮弹
			if(GUI.Button(new Rect(Screen.width-(Screen.width-1506),
		                             Screen.height-175,widthbutton,widthbutton),attackure)){
				anim.SetTrigger("shoot");
				
				AudioSource.PlayClipAtPoint(bulledSound,
				transform.position);
					// fx true gives scale x -1 and velocity +speed, while fx false gives scale 1
					// and -speed; rockets live 2 seconds.
					if(fx){
						Rigidbody2D rocket=Instantiate(rocket_bl,
						rocketPosition_bl.position,Quaternion.identity) as Rigidbody2D;
						rocket.gameObject.transform.localScale=new Vector3(-1,1,1);
						rocket.velocity=new Vector2(speed,0);
						Destroy(rocket.gameObject,2.0f);
					}else{
							Rigidbody2D rocket=Instantiate(rocket_bl,rocketPosition_bl.position,
							Quaternion.identity) as Rigidbody2D;
							rocket.transform.localScale=new Vector3(1,1,1);
							rocket.velocity=new Vector2(-speed,0);
							Destroy(rocket.gameObject,2.0f);
						
					}
				}
			
				
			//发炸弹
			if(GUI.Button(new Rect(Screen.width-(Screen.width-1708),
		                             Screen.height-175,widthbutton,widthbutton),atture2ure)
			   && GetComponent<LayBoomUI>().boombCount>0){
							// This runs only when the bomb button reports a click and LayBoomUI
							// holds at least one bomb; GUI.Button is evaluated first, so the
							// button is drawn even at zero bombs, and a click then falls to the
							// else branch.
							GetComponent<LayBoomUI>().boombCount--;
							AudioSource.PlayClipAtPoint(boombsAways,transform.position);
								Instantiate(bomb,transform.position,transform.rotation);
			
				}else if(!pressed){
							// No button pressed in this pass: speed, move, jump and the direction
							// flags are cleared.
							anim.SetFloat("speed",0);
							move=false;
							leftDires=false;
							rightDires=false;
							jump=false;
						}
			
			//右按钮此操作只当主角掉到地上才会执行，否则执行左边按钮
		if(fx){
					// fx stays true after the righture button is released, so until the lefture
					// button is pressed, every pass zeroes horizontal velocity and keeps vertical
					// velocity.
					GetComponent<Rigidbody2D>().velocity=new Vector2(0,GetComponent<Rigidbody2D>().velocity.y);
						move=false;
						}
		
		
		
		// HUD visibility follows the LayBoomUI count on every pass, so a pickup that adds a bomb
		// shows the HUD again.
		bombHUD.enabled=(GetComponent<LayBoomUI>().boombCount>0);
		
		
		
		}
	
	
	
	/// <summary>
	/// Steps 0.1 units left in local space and faces scale x -1; the lefture button calls it.
	/// </summary>
	public void moveright(){
		//如果不取反同样满足敌人朝向
			transform.Translate(-0.1f,0,0);
				
				transform.localScale=new Vector3(-1,1,1);
				anim.SetFloat("speed", 0.2f);
	}
}
