/*
 * Spawns balls at random intervals until stage 3, when Update clears every Invader-tagged ball
 * once and the spawn chain stops at its next check.
 */
using UnityEngine;
using System.Collections;

public class SpikyBallCreate : MonoBehaviour {

	// Use this for initialization
    public Transform Ball;
    Gamecontrol gamecontrol;
    GameObject[] ballgameobject;
    int _stage ;
    int count = 1;

    void Start ()
    {
        gamecontrol = GameObject.Find("Gamecontrol").GetComponent<Gamecontrol>();
        StartCoroutine(TimerCoroutine());
    }

	// Update is called once per frame
	void Update ()
    {
        _stage = gamecontrol.Stage();

        //ステージ4に移行する際にSpiky_Ballを消す
        if (_stage == 3 && count == 1)
        {
            // count drops to 0 below, so this sweep runs only once.
            ballgameobject = GameObject.FindGameObjectsWithTag("Invader");

            for (int i = 0; i < ballgameobject.Length; i++)
            {
                Kaiten_Script s = ballgameobject[i].GetComponent<Kaiten_Script>();

                if (s != null)
                {
                    ballgameobject[i].GetComponent<Kaiten_Script>().Destroy_Ball();
                }

            }

            count--;
        }


    }

    //一定間隔でSpiky_Ballを生成する
    IEnumerator TimerCoroutine()
    {

        // Waiting a frame lets Update read the stage before the first check.
        yield return null;

        // Waits 1 to 4 s; spawns at y 18, the top of Kaiten_Script's clamp range.
        int INtime = Random.Range(1, 5);

        yield return new WaitForSeconds(INtime);

        if (_stage != 3)
        {
            Vector3 pos = new Vector3(Random.Range(-11.0f, 11.0f), 18.0f, 0.0f);
            Instantiate(Ball, pos, Quaternion.identity);
            StartCoroutine(TimerCoroutine());
        }
    }
}
