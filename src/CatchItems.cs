/*
 * A pickup that falls at rateY until it drops below limitY. On contact with a Player-tagged object
 * it calls the Battery method chosen by ItemID: 1 gives kinoko shots, 2 gives a bomb, 3 gives a
 * shield that replaces any current one, and 4 gives a speed boost. It destroys itself on any
 * trigger contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatchItems : MonoBehaviour {
    public Transform barryer_trans;
    Battery battery;//スクリプトの取得
    Barryer _barryer;

    public int ItemID = 1;
    public float rateY = 7;
    public float limitY = -20;

    // Use this for initialization
    void Start () {
        battery = GameObject.Find("Battery").GetComponent<Battery>();
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.localPosition;
        pos.y -= rateY * Time.deltaTime;
        if (pos.y < limitY)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.localPosition = pos;
        }
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (ItemID == 1)
            {
                battery.getItem();
            }
            else if (ItemID == 2)
            {
                battery.getItem2();
            }
            else if (ItemID == 3)
            {
                // Only one shield is looked for by its clone name; the old one is removed before
                // getItem3 spawns the new one.
                if (GameObject.Find("Barryer(Clone)") != null)
                {
                    _barryer = GameObject.Find("Barryer(Clone)").GetComponent<Barryer>();
                    _barryer.Destroy_Barryer();
                }
                battery.getItem3();
            }
            else if (ItemID == 4)
            {
                battery.getItem4();
            }
        }
        // This runs for every trigger, so touching anything other than the player also removes the
        // pickup, with no effect.
        Destroy(gameObject);
     }
}
