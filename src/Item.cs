/*
 * Spawns random pickups forever. Each cycle waits 3–9 seconds; waits of 5, 6, 7 and 8 spawn a
 * kinoko, bomb, shield or speed item at a random x near the top (y 18), and waits of 3, 4 and 9
 * spawn nothing.
 */
using UnityEngine;
using System.Collections;

public class Item : MonoBehaviour {
    public Transform kinokotrans;
    public Transform bombstrans;
    public Transform barryertrans;
    public Transform speedtrans;
 
    // Use this for initialization
    void Start () {
        StartCoroutine(TimerCoroutine());
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator TimerCoroutine()
    {
        yield return null;
        //5,6,7,8でアイテム出現
        int INtime = UnityEngine.Random.Range(3, 10);
        yield return new WaitForSeconds(INtime);
        if (INtime == 5)
        {
            Kinoko_Item();
        }
        if (INtime == 6)
        {
            Bombs_Item();
        }
        if (INtime == 7)
        {
            Barryer_Item();
        }
        if (INtime == 8)
        {
            Speed_Item();
        }
        StartCoroutine(TimerCoroutine());
    }

    void Kinoko_Item()
    {
        var pos = new Vector3(UnityEngine.Random.Range(-11f, 11f), 18, 0);
        Instantiate(kinokotrans, pos, Quaternion.identity);
    }

    void Bombs_Item()
    {
        var pos = new Vector3(UnityEngine.Random.Range(-11f, 11f), 18, 0);
        Instantiate(bombstrans, pos, Quaternion.Euler(270, 0, 0));
    }

    void Barryer_Item()
    {
        var pos = new Vector3(UnityEngine.Random.Range(-11f, 11f), 18, 0);
        Instantiate(barryertrans, pos, Quaternion.identity);
    }

    void Speed_Item()
    {
        // The integer overload here gives whole x values from -11 to 10, unlike the float ranges
        // used above.
        var pos = new Vector3(UnityEngine.Random.Range(-11, 11), 18, 0);
        Instantiate(speedtrans, pos, Quaternion.Euler(0,-171.8644f,0));
    }
}
