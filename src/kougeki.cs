/*
 * Moves an attack straight down and removes it past limitY or on any trigger contact, leaving a
 * hit effect.
 */
using UnityEngine;


public class kougeki : MonoBehaviour
{
    public Transform hiteffect;

    public float rateY = 12.0f; // 移動スピード

    public float limitY = -20.0f;


    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

        Vector3 pos = transform.localPosition;

        pos.y -= rateY * Time.deltaTime;

        // Once the step would reach limitY the object is removed without moving there.
        if (pos.y <= limitY)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.localPosition = pos;
        }

    }

    void OnTriggerEnter(Collider other)//他のオブジェクトが接した際呼ばれる
    {

        Instantiate(hiteffect, transform.localPosition, Quaternion.identity);
        Destroy(gameObject);//崩壊
    }
}
