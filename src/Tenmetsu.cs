using UnityEngine;

public class Tenmetsu : MonoBehaviour {

    // Use this for initialization
    int _frame;

    Renderer Ren;
	void Start ()
    {
        Ren = gameObject.GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        _frame++;

        // Toggles every 30 frames: hidden for frames 0-29, shown for 30-59, so the blink speed
        // follows frame rate.
        if(_frame / 30 % 2 ==0)
        {
            Ren.enabled = false;
        }
        else
        {
            Ren.enabled = true;
        }

    }
}
