/*
 * A title screen. It resets the stored score sum and level when it loads, shows the saved high
 * score each frame, and starts the main scene on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class Starting : MonoBehaviour {
    public Text High_Score_Text;
	void start () {
        PlayerPrefs.SetInt("ScoreSum",0);
        PlayerPrefs.SetInt("Level", 1);
    }
    void Awake()
    {
        // This runs on load, so each new run starts at level 1 with no carried score.
        PlayerPrefs.SetInt("ScoreSum", 0);
        PlayerPrefs.SetInt("Level", 1);
    }
    // Update is called once per frame
    void Update () {
        High_Score_Text.text = "HighScore: " + PlayerPrefs.GetInt("HighScore");
    }

    public void OnClick()
    {
        Application.LoadLevel("Mainscene");
    }
}
