using UnityEngine;

public class Bullet : MonoBehaviour {
    GameObject enemy;
    public Transform HitEffect;
    // Use this for initialization
    void Awake () {
        // The target is picked once on creation: the first invader clone found, else the boss
        // clone.
        enemy = GameObject.Find("Invader(Clone)");
        if(enemy == null)
        {
            enemy = GameObject.Find("Boss3trans(Clone)");
        }
	}

    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        float SPEED = 12f * Time.deltaTime;
        if(enemy != null)
        {
            float x1 = enemy.transform.position.x;
            float y1 = enemy.transform.position.y;
            float x2 = transform.position.x;
            float y2 = transform.position.y;
            // The direction is normalised by the distance, so the bullet moves 12 units a second
            // toward the target, in scaled game time.
            float dist = Mathf.Pow(Mathf.Pow(x2 - x1, 2) + Mathf.Pow(y2 - y1, 2), 0.5f);
            // If the bullet sits exactly on the target, dist is zero and the division gives
            // non-finite values.
            float disy = (y1 - y2) / dist;
            float disx = (x1 - x2) / dist;
            transform.Translate(new Vector3(SPEED * disx, SPEED * disy, 0));
        }
        else
        {
            // With no target the bullet goes straight up.
            transform.Translate(new Vector3(0, 1f * SPEED, 0));
        }
	}

   void OnTriggerEnter(Collider other)
    {
        Vector3 pos = transform.localPosition;
        Instantiate(HitEffect, pos, Quaternion.identity);
        Destroy(gameObject);
    }
}
