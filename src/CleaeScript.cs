/*
 * Shows the clear screen: score and high score appear in timed steps, then a new-record line and
 * save when the total reaches the high score, then the title and next-level buttons. Next_level
 * raises the saved Level, which BossMoved reads for difficulty.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CleaeScript : MonoBehaviour {

    GameObject scoretxt;
    GameObject highscoretxt;
    GameObject newrecordtxt;
    GameObject clearbutton;
    GameObject next_button;

    public Text _scoreText;
    public Text _highscoreText;

    int score;
    int highscore;
	// Use this for initialization
	void Start ()
    {
        /*スコア合計、ハイスコア代入*/
        score = PlayerPrefs.GetInt("ScoreSum");
        highscore = PlayerPrefs.GetInt("HighScore");



        // GameObject.Find only finds active objects, so these must start active; they are hidden
        // here and revealed by Score_hyouji.
        scoretxt = GameObject.Find("Scoretxt");
        scoretxt.SetActive(false);

        highscoretxt = GameObject.Find("HighScore");
        highscoretxt.SetActive(false);

        newrecordtxt = GameObject.Find("NewRecord");
        newrecordtxt.SetActive(false);

        clearbutton = GameObject.Find("Clear_Button");
        clearbutton.SetActive(false);

        next_button = GameObject.Find("Next_Button");
        next_button.SetActive(false);

        StartCoroutine(Score_hyouji());
    }

    void Update()
    {
        /*スコア表示*/
        _scoreText.text = "Score : " + score;
        _highscoreText.text = "HighScore : " + highscore;
    }

    /*一連のスコア表示*/
    IEnumerator Score_hyouji()
    {
        yield return null;

        yield return new WaitForSeconds(2.0f);

        /*スコア表示*/
        scoretxt.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        /*ハイスコア　表示*/
        highscoretxt.SetActive(true);

        // A tie also counts as a new record. The buttons appear after about 8 s with a new record,
        // 5.5 s without.
        if(score >= highscore)
        {
            yield return new WaitForSeconds(1.5f);

            /*ハイスコア更新*/
            newrecordtxt.SetActive(true);

            yield return new WaitForSeconds(1.0f);

            // Only the saved value changes; highscore, and so the shown text, keep the value read
            // in Start.
            PlayerPrefs.SetInt("HighScore",score);

        }

        yield return new WaitForSeconds(2.0f);

        /*クリア画面ボタン表示*/
        next_button.SetActive(true);
        clearbutton.SetActive(true);
    }

    public void OnClick()
    {
        Application.LoadLevel("Title");
    }

    public void Next_level()
    {
        int level = PlayerPrefs.GetInt("Level");
        PlayerPrefs.SetInt("Level", level+1);

        Application.LoadLevel("Mainscene");
    }
}
