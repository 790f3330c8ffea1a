/*
 * Moves a ball down while tumbling it, removing it at the bottom.
 */
using UnityEngine;

public class Kaiten_Script : MonoBehaviour {

    // Use this for initialization

    public float mvY = 5.0f;

    public Vector3 angle;

	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        float mvx = 0;
        Vector3 pos = transform.localPosition;
        mvx -= mvY * Time.deltaTime;
        pos.y = Mathf.Clamp(pos.y + mvx,-25,18);
        transform.localPosition = pos;

        // New spin rates each frame, 50 to 99 degrees per second per axis.
        angle.x = Random.Range(50,100);
        angle.y = Random.Range(50, 100);
        angle.z = Random.Range(50, 100);
        transform.Rotate(angle * Time.deltaTime);

        // Clamp sets y to exactly -25 at the bottom, so this equality check fires.
        if (pos.y == -25.0f)
        {
            Destroy(gameObject);
        }


    }

    //パワーアップが当たったらオブジェクトを削除する
    public void Destroy_Ball()
    {
        Destroy(gameObject);
    }
}
