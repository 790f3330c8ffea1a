/*
 * On Start, flashes its own MeshRenderers white and black ten times over about one second of
 * scaled time and leaves them white.
 */
using UnityEngine;
using System.Collections;

public class ItemButton : MonoBehaviour {
    public Renderer renderer;
    int count=1;
    // Use this for initialization
    void Start () {
        renderer = GetComponent<MeshRenderer>();
        StartCoroutine(Flash());
    }
    
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator Flash()
    {
        // This local count hides the field of the same name.
        int count = 10;
        Color currentColor = Color.red;
        // GetComponents reads only this object, unlike Battery's flash, which also covers
        // children.
        MeshRenderer[] renderers = GetComponents<MeshRenderer>();
        while (count > 0)
        {
            currentColor = Color.white;
            foreach (MeshRenderer renderer in renderers)
            {
                renderer.material.color = currentColor;
            }

            yield return new WaitForSeconds(0.05f);

            currentColor = Color.black;
            renderers = GetComponents<MeshRenderer>();
            foreach (MeshRenderer renderer in renderers)
            {
                renderer.material.color = currentColor;
            }

            yield return new WaitForSeconds(0.05f);

            count--;

            // Each cycle ends on white and the next begins on white, so the visible pattern is
            // 0.05 seconds white, then 0.05 seconds black.
            currentColor = Color.white;
            renderers = GetComponents<MeshRenderer>();
            foreach (MeshRenderer renderer in renderers)
            {
                renderer.material.color = currentColor;
            }

        }
    }
}
