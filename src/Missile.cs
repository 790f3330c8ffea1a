/*
 * A player missile that rises at rateY until it passes limitY. On any trigger contact it spawns
 * hiteffect and is destroyed.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
    public Transform hiteffect;
    public float rateY = 12;
    public float limitY = 13;
    
	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 pos = transform.localPosition;
        pos.y = pos.y + rateY * Time.deltaTime;
        // Example: launched at y 0 at 12 units a second, it passes 13 after about 1.1 seconds.
        if (pos.y > limitY)
        {
            Destroy(gameObject);
        }
        else
        {
            //移動させた結果を現在の弾の位置に返している
            transform.localPosition = pos;
        }

    }

    void OnTriggerEnter(Collider other)
    {

        Instantiate(hiteffect, transform.localPosition, Quaternion.identity);
        Destroy(gameObject);
    }
}
