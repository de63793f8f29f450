/*
 * Drives a two-part walking enemy whose upper part is the child named by str and whose lower part
 * is bodyxia. FixedUpdate sets horizontal velocity from localScale.x times moveSpeed, so Flip on a
 * Wall reverses it. Bullets decrement HP, and Death runs once when HP reaches 0. A boomb collision
 * scores 100 and removes the enemy immediately, while a death-tagged collision removes it after a
 * second.
 */
using UnityEngine;

public class enemyCons : MonoBehaviour {
	
	public Sprite dealEnemys;
	public Sprite dealEnemyx;
	public Sprite damageEnemys;
	public Sprite damageEnemyx;
	public AudioClip[] dealthClips;
	public GameObject hundredPointUI;
	private SpriteRenderer enemyBodys;
	private SpriteRenderer enemyBodyx;
	public string str="bodyshang";
	public float moveSpeed=8f;
	public int HP=2;
	public Transform frontCheck;
	
	private bool dead=false;
	
	private Animator anim;
	
	private Scores scores;
	
	public Transform bottom;
	
	public bool kill=false;
	
	
	// Use this for initialization
	void Awake () {
		enemyBodys = transform.Find(str).GetComponent<SpriteRenderer>();
		enemyBodyx = transform.Find("bodyxia").GetComponent<SpriteRenderer>();
		
		scores= GameObject.Find("score").GetComponent<Scores>();
		anim=GetComponent<Animator>();
	
	}
	
	void FixedUpdate () {
		
		if(!dead){
		print("小毛虫移动");
			// Example: scale x 1 and moveSpeed 8 give x velocity 8, with vertical velocity kept.
			GetComponent<Rigidbody2D>().velocity=new Vector2(transform.localScale.x*moveSpeed,GetComponent<Rigidbody2D>().velocity.y);
		}
			
		if(HP<=0 && !dead)
				{
					Death();
				}
	}
	
	public void Flip(){
		Vector3 theScale=transform.localScale;
		theScale.x*=-1;
		transform.localScale=theScale;
		
		
		
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Bullet"){
		
			HP--;
			anim.SetTrigger("hurt");
		}
		
	}
	
	void OnCollisionEnter2D(Collision2D col){
	
		if(col.gameObject.tag=="Wall"){
			print("小毛虫转向碰撞");
			Flip();
			
		}
		if(col.gameObject.tag=="death")
		{
			Destroy (gameObject,1f);
		}
		
		if(col.gameObject.tag=="boomb"){
			scores.score+=100;
			Destroy(gameObject);
		}
		
	}
	
	void Death(){
		dead=true;
		// Every child sprite is hidden, then only the two body parts are re-shown with their dead
		// sprites, and the body falls at 10 units per second with rotation unlocked and torque
		// applied.
		SpriteRenderer[] spriteRenderers=GetComponentsInChildren<SpriteRenderer>();
		
		foreach (SpriteRenderer s in spriteRenderers)
			{
				s.enabled=false;
			}
		
		
		GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.None;
		GetComponent<Rigidbody2D>().AddTorque(-50f);
		
		Collider2D[] cols = GetComponents<Collider2D>();
		foreach (Collider2D c in cols)
		{
			c.isTrigger = true;
			// Destruction is deferred to the end of the frame, so the score, sound and point popup
			// below still happen.
			Destroy(gameObject);
		}
		
		enemyBodys.enabled=true;
		enemyBodyx.enabled=true;
		enemyBodys.sprite=dealEnemys;
		enemyBodyx.sprite=dealEnemyx;
		GetComponent<Rigidbody2D>().velocity=new Vector2(0,-10f);
		int i=Random.Range(0, dealthClips.Length);
		
		AudioSource.PlayClipAtPoint(dealthClips[i],transform.position);
		Vector3 scorePos=transform.position;
		scorePos.y+=1.5f;
		
		//实例化UI
		Instantiate(hundredPointUI,scorePos,Quaternion.identity);
		scores.score+=100;
	}
	
	
	void Start () {
		
	}
}
