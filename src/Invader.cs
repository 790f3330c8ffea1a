/*
 * An enemy that sweeps sideways between minX and maxX and drops mvY at each edge. It fires kougeki
 * at random intervals that shorten with the PlayerPrefs Level, and it is coloured by its remaining
 * life. After three trigger hits it reports the kill to Gamecontrol and leaves effects. Reaching
 * minY loads GameOver.
 */
using UnityEngine;
using System.Collections;

public class Invader : MonoBehaviour {
    public Transform kougeki;
    public Transform invaderScoretext;
    Gamecontrol gamecontrol;
    public Transform destroyEffect;//破壊エフェクト

    //複数回当たったら消えるため
    public int life = 3;
    int direction = 1;//ここでは右に動くか左に動くかを判定

    public float rateX = 11;//左右ｘ軸移動
    public float minX = -11;//最小値
    public float maxX = 11;//最大値

    public float mvX = 11;
    public float mvY = 3;

    public float minY = -15;
    public float maxY = 11;//画面に収める範囲

    public int kougekimin=1;//攻撃間隔時間
    public int kougekimax=10;
   
    // Use this for initialization
    void Start () {
        gamecontrol = GameObject.Find("Gamecontrol").GetComponent<Gamecontrol>();
        var collider = GetComponent<Collider>();
        collider.isTrigger = true;
        StartCoroutine(TimerCoroutine());//ランダム攻撃
        // Level 1 keeps kougekimax 10, Levels 2–7 subtract the level (Level 3 gives 7), and Level
        // 8 and above use 2.
        if(PlayerPrefs.GetInt("Level") != 1 && PlayerPrefs.GetInt("Level") < 8){
            kougekimax -= PlayerPrefs.GetInt("Level");
        }else if(PlayerPrefs.GetInt("Level") >= 8)
        {
            kougekimax =2;
        }
        
    }
   
    IEnumerator TimerCoroutine()
    {
        // Waiting one frame lets Start's level change to kougekimax apply before the first
        // interval is drawn.
        yield return null;
        //攻撃間隔をランダムに決める
        int INtime = UnityEngine.Random.Range(kougekimin,kougekimax);
        yield return new WaitForSeconds(INtime);
        var pos = transform.localPosition;
        pos.y -= 2;
        Instantiate(this.kougeki, pos, Quaternion.identity);
        
        // The coroutine restarts itself, so the invader fires until it is destroyed.
        StartCoroutine(TimerCoroutine());
    }

    // Update is called once per frame
    void Update () {
        //色のしきい値
        var invaderColor = Color.white;
        switch (life)
        {
            case 3:
                invaderColor = Color.green;
                break;
            case 2:
                invaderColor = Color.yellow;
                break;
            case 1:
                invaderColor = Color.red;
                break;
        }
        //avaiderとその子オブジェクトすべて
        var renderers = GetComponentsInChildren<MeshRenderer>();
        foreach(var renderer in renderers)
        {
            renderer.material.color = invaderColor;
        }
        var _mvx = 0f;
        //移動方法
        //現在の位置
        var pos = transform.localPosition;
        //もし自身のｘ座標が11（maxX）（自身が右にいる＆右に進むことを想定して）ならば進む方向を反転させて一気に下(mvY)に進む
        if ((pos.x == maxX && direction == 1) || (pos.x == minX && direction == -1))
        {
            //進行方向反転
            direction *= -1;
            // Example: spawned at y 10, the drops go 7, 4, 1, -2, -5, -8, -11, -14, then -17
            // clamped to -15, so the ninth edge ends the game.
            pos.y = Mathf.Clamp(pos.y - this.mvY, minY, maxY);
            transform.localPosition = pos;
            // Reaching the floor, minY, ends the game.
            if (pos.y == minY)
            {
                Application.LoadLevel("GameOver");
            }
        }

        if (direction == 1)
        {
            _mvx = _mvx + mvX * Time.deltaTime;
        }
        else if (direction == -1)
        {
            _mvx = _mvx - mvX * Time.deltaTime;
        }

        pos.x = Mathf.Clamp(pos.x + _mvx, minX, maxX);
        transform.localPosition = pos;

        
    }

    void OnTriggerEnter(Collider other)
    {
        // Any trigger contact costs a life, whatever the other object is.
        life--;
        if(life == 0)
        {
           //invader死んだら
           gamecontrol.DestroyInvader();
            Instantiate(destroyEffect, transform.localPosition, Quaternion.identity);
            Vector3 pos = transform.localPosition;
            pos.x -= 1;
            pos.y += 1.5f;
            Instantiate(invaderScoretext, pos, Quaternion.identity);
            Destroy(gameObject);
        }

    }
    public void DestroyChild()
    {
        Destroy(gameObject);
    }
}
