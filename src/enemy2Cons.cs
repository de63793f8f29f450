/*
 * Drives a walking enemy that loses HP to bullets and dies once. FixedUpdate sets horizontal
 * velocity to localScale.x times moveSpeed, so Flip on hitting a Wall reverses its walk. It swaps
 * in the damaged sprite at HP 1 and calls Death when HP reaches 0, with dead ensuring Death runs
 * once. A boomb collision scores 100 and removes the enemy at once, and a death-tagged collision
 * removes it after a second.
 */
using UnityEngine;

public class enemy2Cons : MonoBehaviour {
	
	
	
	public Sprite dealEnemys;
	public Sprite damageEnemys;
	public AudioClip[] dealthClips;
	public GameObject hundredPointUI;
	private SpriteRenderer enemyBodys;
	public string str="body";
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
		
		scores= GameObject.Find("score").GetComponent<Scores>();
		anim=GetComponent<Animator>();
	
	}
	
	void FixedUpdate () {
		
		if(!dead){
		print("小毛虫移动");
			// Example: scale x -1 and moveSpeed 8 give velocity x -8, and vertical velocity is
			// kept so gravity still acts.
			GetComponent<Rigidbody2D>().velocity=new Vector2(transform.localScale.x*moveSpeed,GetComponent<Rigidbody2D>().velocity.y);
		}
			
		if(HP==1 && damageEnemys!=null)
			{
				enemyBodys.sprite=damageEnemys;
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
		
			// Example: with HP 2, the enemy shows the damaged sprite after one bullet and runs
			// Death after two, on the next FixedUpdate.
			HP--;
			anim.SetTrigger("hurt2");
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
			// Destroy is deferred to the end of the frame, so the steps below still run on this
			// object.
			Destroy(gameObject);
		}
		
		enemyBodys.enabled=true;
		enemyBodys.sprite=dealEnemys;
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
	
	// Update is called once per frame
	void Update () {
	
	}
}
