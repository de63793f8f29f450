/*
 * Tracks the player's health and mirrors it on a sprite bar found by name. While the player
 * touches an Enemy, damage lands at most once per repeat_time seconds: each hit clears
 * PlayerControllers.jump, subtracts 10, redraws the bar and plays a random ouch clip. Once health
 * is at or below zero, the next eligible contact loads LevelGame instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HealthyPlay : MonoBehaviour {


	public 	AudioClip[] ouchClips;			//主角受伤用到的音效
		public float healthy=100f;		
		public float repeat_time=2f;//主角受到一次伤害后，在2秒内都处于受伤状态
		
		
		
		private SpriteRenderer healthBar;		//进度条
		private float lastHitTime;
		
		private Vector3 healthScale;			//血量条的大小
		
		private PlayerControllers playercontrl;

			void Awake () {
				playercontrl=GetComponent<PlayerControllers>();
				
				// Setting up references.血量条的设置
				
				healthBar = GameObject.Find("Health").GetComponent<SpriteRenderer>();
				//血量条的大小
				healthScale=healthBar.transform.localScale;
			}
		
		//接收参数为敌人发起的攻击
		void TakeDamage(Transform enemy){//跳起后碰 scripts/PlayerControls中改变jump值.
		playercontrl.jump=false;
		healthy-=10;
		UpdateHealthBar();
		int i=Random.Range(0, ouchClips.Length);
		
		AudioSource.PlayClipAtPoint(ouchClips[i],transform.position);//声音
		
		}
		
		/// <summary>
		/// healthy*0.01 maps 0..100 to 0..1, so at healthy 60 the bar is 60% of its Awake width and
		/// 40% of the way from green to red, while y scale is always set to 2.
		/// </summary>
		public void UpdateHealthBar(){
			//血量条改变 颜色时刻在变化 从绿色逐渐向红色变化
			healthBar.material.color=Color.Lerp(Color.green,Color.red,1-(healthy*0.01f));
			//血量条时刻变化
			healthBar.transform.localScale=new Vector3(healthScale.x*healthy*0.01f,2f,1f);
		}
		
		void OnCollisionStay2D(Collision2D col){
			if(col.gameObject.tag=="Enemy")
			{
				if(Time.time>lastHitTime+repeat_time){ //防止 在敌人上停留处于一直受伤状态，受伤的如果身血量
					//大于0则显示减去相应的血量,反之则游戏结束
					if(healthy>0)
					{TakeDamage(col.transform);
						lastHitTime=Time.time;
						
					}
					else{//死亡后加载游戏结束画面
						SceneManager.LoadScene("LevelGame");
					
					}
			}
		
		}
	}


	// Update is called once per frame
	void Update () {
	
	}
}
