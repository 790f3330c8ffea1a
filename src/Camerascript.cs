/*
 * Keeps the running score and shows the level and score each frame. The score is carried between
 * scenes through the PlayerPrefs key "ScoreSum", and the clear bonus is added and "HighScore"
 * raised when a stage is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Camerascript : MonoBehaviour {
    public int score;
    public Text scoreText;
    public int invaderScore = 100;
    public int bossScore = 1000;
    Transform Invadertrans;
    public int stage;
    Gamecontrol gamecontrol;

    int _level;
    // Use this for initialization
    void Start () {
        gamecontrol = GameObject.Find("Gamecontrol").GetComponent<Gamecontrol>();
        stage=gamecontrol.Stage();
        // Only stage 1 of level 1 starts from zero; every other start continues from the stored
        // sum.
        if(stage == 1 && PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetInt("ScoreSum", 0);
        }
        else
        {
            score += PlayerPrefs.GetInt("ScoreSum");
        }
        _level = PlayerPrefs.GetInt("Level");

    }
	
	// Update is called once per frame
	void Update () {
        scoreText.text = "Level." + _level.ToString();
        scoreText.text += "\r\nScore: " + score.ToString();
        // The score is saved every frame so the next stage scene and the Gameover screen read the
        // latest value.
        PlayerPrefs.SetInt("ScoreSum", score);

    }
    //エイリアン倒したときのスコア
    public void Score()
    {
        score += invaderScore;
    }

    //ボス倒したときのスコア
    public void BossScore()
    {
        score += bossScore;
    }

    //クリアしたときのライフ:１つ３００
    public void Add_Clear_Score(int lifect)
    {
        // Example: clearing with 3 lives adds 900. The HighScore check happens only here, at clear
        // time.
        score += lifect * 300;
        if (PlayerPrefs.GetInt("HighScore") <= score)
        {
            PlayerPrefs.SetInt("HighScore", score);
        }
       
    }

}
