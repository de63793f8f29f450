/*
 * Counts time01 down once per accumulated second and shows it on the GUIText; at zero it pauses
 * the game and offers restart or quit buttons.
 */
using UnityEngine;

public class TimeLit : MonoBehaviour {
    // 计时
    public float myTime = 0;
    // 倒记时
    public int time01 = 200;

    // Use this for initialization
    void Start () {
        time01 = 200;
    }
	
	// Update is called once per frame
	void Update () {
        myTime += Time.deltaTime;
        // 浮点数的计时
        if (myTime > 1) {
            time01 -= 1;
            // 时间的结果显示出来
            GetComponent<GUIText>().text = "time:" + time01;
            // Resetting to 0 drops the overshoot past one second each tick.
            myTime = 0;
        }
    }

    void OnGUI() {
        // 游戏结束，时间为0
        if (time01 <= 0) {
            Time.timeScale = 0;
            // 显示两个按键
            if (GUI.Button(new Rect(50,40,60,30), "重新挑战")) {
                UnityEngine.SceneManagement.SceneManager.LoadScene("LevelGame");
                // Time.timeScale is global, so it is set back to 1 here.
                Time.timeScale = 1;
                time01 = 200;
            }
            if (GUI.Button(new Rect(50, 80, 60, 30), "不玩了")) {
                Application.Quit();
            }
        }
    }
}
