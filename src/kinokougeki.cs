/*
 * A rising shot from the kinoko item. It moves up at rateY until it passes limitY and spawns
 * jeteffect each frame when itemID is 2. Each trigger contact leaves hiteffect but does not
 * destroy the shot, so it passes through what it hits.
 */
using UnityEngine;

public class kinokougeki : MonoBehaviour {
    public Transform hiteffect;
    public Transform jeteffect;
    
    public float rateY = 7f;
    public float limitY = 30;
    public int itemID=1;
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.localPosition;
        pos.y = pos.y + rateY * Time.deltaTime;
        if (pos.y > limitY)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.localPosition = pos;       
        }
        // One effect is made per frame, so the number spawned grows with the frame rate.
        if(itemID==2)
        {
            //ジェット気流にエフェクト
            Instantiate(jeteffect, transform.localPosition, Quaternion.identity);
        }
    }

    void OnTriggerEnter(Collider other)
    {

        Vector3 pos = transform.localPosition;
        //有効化されたら生成しろ（インスタンス化する = 物理的にゲーム内に生成・ゲームオブジェクトを置く）(なにを、どこに、どう向けて)
        Instantiate(hiteffect, pos, Quaternion.identity);
    }
}
