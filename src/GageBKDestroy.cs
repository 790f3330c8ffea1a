using UnityEngine;

public class GageBKDestroy : MonoBehaviour {

    public float timey = 2.0f;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /*Sliderから呼ばれてtimey秒後Sliderソース削除*/
    public void GameobjectDestroy()
    {
        // Deletion is delayed by timey seconds after the call.
        Destroy(gameObject, timey);
    }
}
