/*
 * Fades the alpha of every child MeshRenderer up by 0.1 each frame, wrapping back to 0 once it
 * reaches 1. This gives a repeating cycle of about ten frames.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
    private float changeAlpha;
    public GameObject attack_button;
    int count=1;
    // Use this for initialization
    void Start()
    {
        attack_button = GameObject.Find("RawImage");
    }

    // Update is called once per frame
    void Update()
    {
        // The wrap check comes before the step, so the value 1.0 is never reached on screen.
        if (changeAlpha >= 1.0f)
        {
            changeAlpha = 0.0f;
        }

        if (count == 1)
        {
            changeAlpha += 0.1f;
        }
        else if (count == -1)
        {
            changeAlpha -= 0.1f;
        }
        Debug.Log(changeAlpha);
        MeshRenderer[] renderer = this.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer r in renderer)
            r.material.color = new Color(1f, 1f, 1f, changeAlpha);
    }
}
