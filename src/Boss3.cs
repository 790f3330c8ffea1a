/*
 * Plays the boss entrance: a danger message, camera background flashing red and black, then the
 * boss and a launcher effect. WaitTime chains these by yielding on nested coroutines, so each step
 * starts only after the previous one ends.
 */
using UnityEngine;
using System.Collections;

public class Boss3 : MonoBehaviour {

    public Transform bosstrans;

    public Transform danger_txt;

    public Transform pusheffect;

    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {

	}

    /*BossMovedから呼ばれるメソッド*/
    public void BossCreate()
    {
        StartCoroutine(WaitTime());
    }

    public IEnumerator ChangeColor(Color toColor, float duration)
    {
        Color fromColor = Camera.main.backgroundColor;

        float startTime = Time.time;
        float endTime = Time.time + duration;


        // Each channel's total change is split by the share of duration that each frame's
        // deltaTime covers, so the fade is linear in time.
        float marginR = (toColor.r - fromColor.r);
        float marginG = (toColor.g - fromColor.g);
        float marginB = (toColor.b - fromColor.b);

        while (Time.time < endTime)
        {
            fromColor.r = fromColor.r + (Time.deltaTime / duration * marginR);
            fromColor.g = fromColor.g + (Time.deltaTime / duration * marginG);
            fromColor.b = fromColor.b + (Time.deltaTime / duration * marginB);
            Camera.main.backgroundColor = fromColor;
            yield return 0;
        }

        // Sets the exact target, since the summed per-frame steps can stop short of it or pass it.
        Camera.main.backgroundColor = toColor;
        yield break;
    }

    //DangerTxtを一定時間表示させる
    public IEnumerator WaitTime()
    {
        yield return null;

        /*Dangerのメッセージを表示*/
        Vector3 pos2 = new Vector3(-9.0f, 3f, 0f);
        Instantiate(danger_txt, pos2, Quaternion.identity);

        /*カメラの色を変える*/
        yield return StartCoroutine(ChangeCameraColor());
        

        yield return new WaitForSeconds(0.1f);

        /*ボスを表示*/
        Vector3 pos = new Vector3(0f, 9f, 0f);
        Instantiate(bosstrans,pos,bosstrans.rotation = Quaternion.Euler(10f, 180f, 0f));

        

        /*発射口の表示*/
        pos.y += 2.0f;
        Instantiate(pusheffect, pos, Quaternion.identity);
    }

    public IEnumerator ChangeCameraColor()
    {


        // Three red-then-black cycles of 0.5 s fades each, so about 3 s pass before WaitTime
        // continues.
        for(int count = 0;count < 3;count++)
        {
            yield return StartCoroutine(ChangeColor(Color.red, 0.5f));
            yield return StartCoroutine(ChangeColor(Color.black, 0.5f));
        }
    }



}
