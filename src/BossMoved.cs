/*
 * Drives the boss: it patrols sideways, fires attacks and spawns minions on random timers, and
 * loses one HP per trigger contact. At zero HP it spawns death effects, removes minions and
 * advances the game. Start scales HP and timing from the saved Level and sizes the HP gauge to
 * match.
 */
using UnityEngine;
using System.Collections;

public class BossMoved : MonoBehaviour
{
    public Transform cleartxt;

    Gamecontrol gamecontrol;

    Camerascript camerascript;

    GameObject[] bosschildgameobject;

    public Transform kougeki;
    public Transform bosschild;
    public Transform Boss_score_text;

    GageScript gagescript;



    public int life = 25;  // ボスHP
    int direction = 1;

    public Transform EndEffect;

    public Transform DeathBoss;

    public float rateX = 11.0f; // 移動スピード
    public float minX = -11.0f;
    public float maxX = 11.0f;
    public float mvX = 11.0f;

    int _count;

    int bossmaxkougeki = 10;
    int _bosschildcreate = 3;

    // Use this for initialization
    void Start()
    {
        gamecontrol = GameObject.Find("Gamecontrol").GetComponent<Gamecontrol>();
        gagescript = GameObject.Find("HP_Gage").GetComponent<GageScript>();
        camerascript = GameObject.Find("Main Camera").GetComponent<Camerascript>();
        StartCoroutine(TimerCoroutine());

        // Levels 2 to 7: Level 3, for example, gives bossmaxkougeki 7 and life 35.
        if(PlayerPrefs.GetInt("Level") >= 2 && PlayerPrefs.GetInt("Level") < 8)
        {
            bossmaxkougeki -= PlayerPrefs.GetInt("Level");
            life += 5*(PlayerPrefs.GetInt("Level")-1);
        }
        else if (PlayerPrefs.GetInt("Level") >= 8)
        {
            // From Level 8 the wait is always 1 s, with a minion each time; Level 8 gives life 60.
            life += 5 * (PlayerPrefs.GetInt("Level")-1);
            bossmaxkougeki = 2;
            _bosschildcreate = 1; 
        }


        gagescript.GageShokika(life);

    }
    /*一定時間度に攻撃を飛ばす*/
    IEnumerator TimerCoroutine()
    {
        yield return null;

        // The integer maximum is excluded, so by default waits are 1 to 9 s, and a minion comes
        // only when the wait reaches _bosschildcreate; at Level 7 (waits 1 or 2) none do.
        int INtime = Random.Range(1, bossmaxkougeki);

        yield return new WaitForSeconds(INtime);

        Vector3 pos = transform.localPosition;
        pos.y -= 2f;

        if (INtime >= _bosschildcreate)
        {
            Instantiate(bosschild, pos, Quaternion.identity);
        }

        Instantiate(kougeki, pos, Quaternion.identity);


        // Restarts itself, so attacks continue while this object lives.
        StartCoroutine(TimerCoroutine());


    }
    // Update is called once per frame
    void Update()
    {
        /*ボスの左右移動*/
        if (_count >= 50)
        {



            float mvx = 0;

            Vector3 pos = transform.localPosition;

            // After 50 still frames, Clamp below lands x exactly on an edge, so these equality
            // checks reverse direction there.
            if (pos.x == maxX || pos.x == minX)
            {
                direction *= -1;
            }

            if (direction == 1)
            {
                mvx += mvX * Time.deltaTime;
            }
            else if (direction == -1)
            {
                mvx -= mvX * Time.deltaTime;
            }


            pos.x = Mathf.Clamp(pos.x + mvx, minX, maxX);
            transform.localPosition = pos;

        }
        else
        {
            _count++;
        }


    }

    void OnTriggerEnter(Collider other)//他のオブジェクトが接した際呼ばれる
    {
        
            // Any trigger contact costs one HP, whatever the collider.
            life--;
            gagescript.HpGage(life);
        


        /*ボスの体力が0になると消える*/
        if (life == 0)
        {
            Vector3 pos = transform.localPosition;
            /*倒された際のエフェクト*/
            Instantiate(EndEffect, pos, Quaternion.identity);
            Instantiate(DeathBoss, pos,DeathBoss.rotation 
                = Quaternion.Euler(-30f, 0f, -180f));

            Instantiate(Boss_score_text, pos, Quaternion.identity);






            // Two more effects flank the boss, 5 units to each side.
            pos.x -= 5f;
            Instantiate(EndEffect, pos, Quaternion.identity);
            pos.x += 10f;
            Instantiate(EndEffect, pos, Quaternion.identity);



            // Destroy takes effect at the end of the frame, so the cleanup below still runs.
            Destroy(gameObject);//崩壊

            camerascript.BossScore();


            /*ボスの子分を消す*/
            bosschildgameobject = GameObject.FindGameObjectsWithTag("Invader");

            for (int i = 0; i < bosschildgameobject.Length; i++)
            {
                Invader s = bosschildgameobject[i].GetComponent<Invader>();

                if (s != null)
                {
                    bosschildgameobject[i].GetComponent<Invader>().DestroyChild();
                }

            }






            /*ステージを増やし、クリア文を生成する*/
            gamecontrol.AddStage();

            gamecontrol.Clear();


        }


        /*ボスのHPが10と5になると移動スピードが上がる*/
        if (life == 10 || life == 5)
        {
            // Speeds up at 10 and 5 HP: 11 becomes 16, then 21.
            mvX += 5.0f;
        }

    }

    /*BossHPを返す*/
    public float GetBossHP()
    {
        return life;
    }
}
