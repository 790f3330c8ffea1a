/*
 * Acts as a shield that follows the Battery object every frame and removes itself after 15 seconds
 * or three hits from objects tagged Invader. After the first hit it calls Add_Tenmetsu_Count1 on
 * the Barryer_Tenmetu found on "Sphere (1)", and after the second hit it calls
 * Add_Tenmetsu_Count2. The third hit destroys it.
 */
using UnityEngine;

public class Barryer : MonoBehaviour {
    GameObject battery_trans;
    Barryer_Tenmetu tenmetsu_script;
    /// <summary>
    /// Hits left before the shield is removed; it starts at 3.
    /// </summary>
    int count=3;

    // Use this for initialization
    void Start () {
        // Removal is scheduled here no matter how many hits are taken, so the shield lasts 15
        // seconds at most.
        Destroy(gameObject, 15);
        battery_trans = GameObject.Find("Battery");

    }
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = battery_trans.transform.localPosition;
        transform.localPosition = pos;
    }
    void OnTriggerEnter(Collider other)
    {
        // The lookup runs on every trigger, before the tag is checked, so "Sphere (1)" must exist
        // whenever anything touches the shield.
        tenmetsu_script = GameObject.Find("Sphere (1)").GetComponent<Barryer_Tenmetu>();
        if (other.tag == "Invader")
        {
            count--;
            if (count==0)
            {
                Destroy(gameObject);
            }
            if (count == 2)
            {
                tenmetsu_script.Add_Tenmetsu_Count1();
            }
            if (count == 1)
            {
                tenmetsu_script.Add_Tenmetsu_Count2();
            }

        }
    }

    public void Destroy_Barryer()
    {
        Destroy(gameObject);
    }
}
