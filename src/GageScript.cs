using UnityEngine;
using UnityEngine.UI;

public class GageScript : MonoBehaviour {

    // Use this for initialization

    Slider _slider;

    public float bosslife = 25.0f;

    BossMoved bossmoved;

    GageBKDestroy bgscript;
	void Start ()
    {
        _slider = GameObject.Find("Slider").GetComponent<Slider>();
        bgscript = FindObjectOfType<GageBKDestroy>();
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    /*ボスのHPゲージを減らす*/
    public void HpGage(float life)
    {
        // Ratio to the maximum, e.g. 30/45 ≈ 0.67; bosslife must not be zero.
        float slider = life / bosslife;

        _slider.value = slider;
       


        /*ボスのHPが0になると2秒後ゲージを削除する*/
        if (life == 0)
        {
            // Removes the gauge object 2 seconds after the boss reaches 0 HP, and its background
            // timey seconds after.
            Destroy(gameObject,2.0f);
            bgscript.GameobjectDestroy();
        }
    }

    public void GageShokika(float lifemax)
    {
        // Replaces the default of 25 with the level-scaled boss HP.
        bosslife = lifemax;
    }
}
