/*
 * Runs on a child of a falling pickup. On first ground contact it fires the root's land trigger,
 * and one second later it detaches, destroys the former root and adds its own Rigidbody2D. On
 * player contact, a health pickup adds healthBonus capped at 100 plus 300 points, and any other
 * pickup adds one bomb plus 500 points. Then the spawner's DeliverPickup restarts, a clip plays
 * and the current root (itself once detached) is destroyed.
 */
using UnityEngine;
using System.Collections;

public class PickUpLAND : MonoBehaviour {
	
	private Animator anim;
	private bool landed=false;
	private GameObject parentGameObject;
	
	public AudioClip pickupClip;
	public float healthBonus=50f;
	
	private pickUpSwa pickupSpawner;
	
	private Scores scores;
	
	void Awake () {
		anim=transform.root.GetComponent<Animator>();
		parentGameObject=transform.root.gameObject;
		pickupSpawner=GameObject.Find("pickUpswpner").GetComponent<pickUpSwa>();
		
		scores= GameObject.Find("score").GetComponent<Scores>();
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.tag=="ground" && !landed){
			anim.SetTrigger("land");
			StartCoroutine(WaitSeconds());
			landed=true;
		}
		if(other.gameObject.tag=="Player"){
					if(gameObject.tag=="health")
					{
						HealthyPlay healthyP = other.GetComponent<HealthyPlay>();
							healthyP.healthy+=healthBonus;
							print("主角当前血量"+healthyP.healthy);
							// Example: 80 + 50 gives 130, which is clamped to 100.
							healthyP.healthy=Mathf.Clamp(healthyP.healthy,0,100);
							healthyP.UpdateHealthBar();
							scores.score+=300;
					}else{
						other.GetComponent<LayBoomUI>().boombCount++;
						scores.score+=500;
					}
				//讲道具生成器暂停，等待下一次生成
					pickupSpawner.StartCoroutine(pickupSpawner.DeliverPickup());
							

					AudioSource.PlayClipAtPoint(pickupClip,transform.position);
					
					Destroy(transform.root.gameObject);
							
		}
		
		
	}
	
	//等待1秒，主角不可以吃道具
	IEnumerator WaitSeconds(){
	
	yield return new WaitForSeconds(1);
	transform.parent=null;
	Destroy(parentGameObject);
	gameObject.AddComponent<Rigidbody2D>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
