/*
 * Recolours its renderer when the shield is hit. Eight seconds after Start it begins blinking by
 * toggling the renderer on and off in ten-frame steps.
 */
using UnityEngine;
using System.Collections;

public class Barryer_Tenmetu : MonoBehaviour {
    Renderer _renderer;

    int count;
    int frame;
    // Use this for initialization
    void Start () {
        _renderer = gameObject.GetComponent<Renderer>();
        StartCoroutine(WaitBlink());

    }
    void Update()
    {
        if(count == 1)
        {
            frame++;
            // Integer division groups frames in tens: frames 1–9 give 0 (hidden), 10–19 give 1
            // (shown), and 20–29 give 2 (hidden again).
            if ((frame / 10) % 2 == 0)
            {
                _renderer.enabled = false;
            }
            else
            {
                _renderer.enabled = true;
            }
        }
    }
    IEnumerator WaitBlink()
    {
        yield return new WaitForSeconds(8);
        count=1;
    }

    public void Add_Tenmetsu_Count1()
    {
        // Both hit colours use alpha 0.1.
        _renderer.material.color = new Color(0.5f, 1f, 1f, 2.0f / 20.0f);
    }
    public void Add_Tenmetsu_Count2()
    {
        _renderer.material.color = new Color(1f, 1f, 1f, 2.0f / 20.0f);
    }
}
