/*
 * Each frame, reads input to drive a 2D rigidbody player: it checks for ground with a linecast,
 * pushes sideways up to a speed cap, jumps with a random sound, flips the sprite by scale and
 * fires rockets. The facing flag fx is set from the horizontal axis and decides which way each
 * rocket flies.
 */
using UnityEngine;

public class PlayerControllers : MonoBehaviour {
    [HideInInspector]
    public bool jump = false;
    public bool move = true;
    // 冲力
    public float moveForce = 55;
    // 跳力
    public float jumpForce = 0.2f;
    // 跳音效
    public AudioClip[] jumpClips;
    /// <summary>
    /// Written only in Update, from a linecast to groundCheck against the Ground layer; a jump is
    /// requested only while it is true.
    /// </summary>
    private bool grounded = false; // 判断是否在地面
    private Animator anim;//动画组件

    public Transform groundCheck;

    public AudioClip bulledSound; // 音效
    public Rigidbody2D rocket_bl;  // 子物体：火箭弹
    public Transform rocketPosition_bl; // 子物体：火箭弹位置

    public float maxspeed = 5; // 最大速度
    private float speed = 30; // 速度
    /// <summary>
    /// True means facing right; only a nonzero axis changes it, so firing while idle uses the last
    /// direction.
    /// </summary>
    private bool fx = true;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update () {
        // 判断是否在地面上
        grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
        // 地面上 并且 按下跳转键
        if (Input.GetButtonDown("Jump") && grounded) {
            print("跳");
            jump = true;
        }
        // Input.GetAxis 得到横向按键
        float h = Input.GetAxis("Horizontal");
        if (h > 0){
            fx = true;
        }
        if (h < 0) {
            fx = false;
        }

        // Pressing A or D turns move back on after the key-up branch below zeroed x velocity and
        // turned it off, so no sideways force is added between release and the next press.
        if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D)) {
            move = true;
        }

        // Force is added only below maxspeed; above it x velocity is clamped with its sign kept,
        // e.g. -7 with maxspeed 5 becomes -5.
        if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) < maxspeed && move) {
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * h * moveForce);
        } else if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > maxspeed) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x) * maxspeed, GetComponent<Rigidbody2D>().velocity.y);
        }

        if (jump){
            anim.SetTrigger("jump");
            // 在音组中随机取值
            int i = Random.Range(0, jumpClips.Length);
            AudioSource.PlayClipAtPoint(jumpClips[i], transform.position);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
            jump = false;
        }

        // 朝向
        if (h > 0) {
            transform.localScale = new Vector3(1f, 1f, 1f);
        } else if (h < 0){
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }

        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D)) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, GetComponent<Rigidbody2D>().velocity.y);
            move = false;
        }

        if (Input.GetButtonDown("Fire1")) {
            anim.SetTrigger("shoot");
            AudioSource.PlayClipAtPoint(bulledSound, transform.position);
            if (fx == true) {
                // Each rocket moves at speed (30) along x and is destroyed after 2 seconds, about
                // 60 units unless it hits something first.
                Rigidbody2D clone = Instantiate(rocket_bl, rocketPosition_bl.position, Quaternion.identity) as Rigidbody2D;
                clone.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                clone.velocity = new Vector2(speed, 0);
                Destroy(clone.gameObject, 2);
            } else {
                Rigidbody2D clone = Instantiate(rocket_bl, rocketPosition_bl.position, Quaternion.identity) as Rigidbody2D;
                // Negative x scale mirrors the rocket for left shots.
                clone.transform.localScale = new Vector3(-1f, 1f, 1f);
                clone.velocity = new Vector2(-speed, 0);
                Destroy(clone.gameObject, 2);
            }
            
        }
    }
}
