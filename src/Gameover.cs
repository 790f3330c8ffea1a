/*
 * Shows the game-over screen. Awake reads the score and high score, and Update displays them each
 * frame. If the score beats the high score, the coroutine waits two seconds, saves it and shows
 * NewRecord, then after two more seconds shows the click text and title button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameover : MonoBehaviour {
    public Text scoreText;
    public Text highscoreText;
    public Transform clicktxt;
    GameObject titleButton;

    int _score;
    int _highscore;

    GameObject _newrecord;

    // Use this for initialization
    void Start()
    {
        titleButton = GameObject.Find("Button");
        titleButton.SetActive(false);

        _newrecord = GameObject.Find("NewRecord");
        _newrecord.SetActive(false);

        StartCoroutine(timeClick());

    }
    void Awake()
    {
        // Awake runs before Start begins timeClick, so the comparison there uses the previous high
        // score.
        _highscore = PlayerPrefs.GetInt("HighScore");
        _score = PlayerPrefs.GetInt("ScoreSum");
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Score: " + _score.ToString();
        // The high score is re-read every frame, so the display updates once timeClick saves a new
        // record.
        _highscore = PlayerPrefs.GetInt("HighScore");
        highscoreText.text = "HighScore: " + _highscore.ToString();
        PlayerPrefs.SetInt("ScoreSum", _score);
    }

    public void OnClick()
    {
        Application.LoadLevel("Title");
    }

    IEnumerator timeClick()
    {
        // The comparison is strict, so a tie is not a record. Example: score 1200 against high
        // score 1000 shows NewRecord at 2 seconds and the button at 4; against 1200 the button
        // shows at 2 seconds.
        if (_score > _highscore)
        {
            yield return new WaitForSeconds(2);
            PlayerPrefs.SetInt("HighScore",_score);
            _newrecord.SetActive(true);
        }
        yield return new WaitForSeconds(2);
        var pos = new Vector3(-1.5f,-3f,0);
        Instantiate(clicktxt, pos, Quaternion.identity);
        titleButton.SetActive(true);
    }
}
