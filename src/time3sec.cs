using UnityEngine;

public class time3sec : MonoBehaviour {

    // Use this for initialization
    public float timex;
    
    void Start ()
    {
        // The object removes itself timex seconds after it spawns; at zero it goes at the end of
        // the frame.
        Destroy(gameObject, timex);
    }

    // Update is called once per frame
    void Update ()
    {

    }
}
