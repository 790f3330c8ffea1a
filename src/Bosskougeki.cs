/*
 * A falling boss projectile. It moves down at rateY units a second and tumbles with a new random
 * spin each frame. It is destroyed below limitY, or on any trigger contact, where it leaves
 * hiteffect.
 */
using UnityEngine;
public class Bosskougeki : MonoBehaviour {
    public Transform hiteffect;
    public Vector3 angle;
    public float rateY = 12f;
    public float limitY = -20f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.localPosition;
        pos.y = pos.y - rateY * Time.deltaTime;
        // When the next step would reach limitY, the object is destroyed without being moved
        // there.
        if (pos.y <= limitY)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.localPosition = pos;
        }
        // The integer overload excludes the maximum, so each axis spins at 50–999 degrees a
        // second, redrawn every frame.
        angle.x = UnityEngine.Random.Range(50, 1000);
        angle.y = UnityEngine.Random.Range(50, 1000);
        angle.z = UnityEngine.Random.Range(50, 1000);
        transform.Rotate(angle * Time.deltaTime);
    }
    void OnTriggerEnter(Collider other)
    {
        Instantiate(hiteffect, transform.localPosition, Quaternion.identity);
        Destroy(gameObject);
    }
}
