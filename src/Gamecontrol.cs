/*
 * Runs one stage. Start hides buttons and shows the start text, and WaitStart spawns Invaderkz
 * invaders one at a time after random gaps. DestroyInvader counts kills and adds score. The last
 * kill either brings out the boss (stage 3) or shows the clear text after three seconds with a
 * life bonus. stage is raised at clear, so OnClick loads the scene for the stage that follows.
 * Pause works by setting Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class Gamecontrol : MonoBehaviour {
    public Transform invader;//アタッチに
    public int lastInvader = 5;//エイリアン５体
    public Transform cleartxt;//アタッチに
    public Transform starttxt;//アタッチに
    public Transform clearBotton;
    Boss3 boss3;

    public int Invaderkz = 5;
    public float InY = 18;
    public int stage = 1;
    int clear;//クリア画面を表示するか
    private GameObject clear_button;
    private GameObject hp_gage;
    private Battery battery_script;
    private Camerascript camerascript;
    private GameObject kaijo_button;
    // Use this for initialization
    void Start () {
        battery_script = GameObject.Find("Battery").GetComponent<Battery>();
        camerascript = GameObject.Find("Main Camera").GetComponent<Camerascript>();
        clear_button = GameObject.Find("Clear_Button");
        // Buttons must be found while they are still active; the references are kept for
        // reactivation.
        clear_button.SetActive(false);
        kaijo_button = GameObject.Find("Pause_kaijo_Button");
        kaijo_button.SetActive(false);
        if (stage==3)
        {
            // The HP gauge exists only in the stage 3 scene, so hp_gage stays null in other
            // stages.
            hp_gage = GameObject.Find("HP_Gage");
            hp_gage.SetActive(false);
        }
        var pos = new Vector3(-2,0,0);
        // The start text shows, then WaitStart spawns invaders two seconds later.
        Instantiate(starttxt.gameObject, pos, Quaternion.identity);
        StartCoroutine(WaitStart());
    }
	
	void startgame()
    {
        if (stage == 3)
        {
            boss3 = GameObject.Find("Boss3").GetComponent<Boss3>();
        }
        // The kill counter is reset to the number that will be spawned, so the last kill is the
        // one that brings it to 0.
        lastInvader = Invaderkz;
        StartCoroutine(InvaderCreate(Invaderkz));
    }

    IEnumerator InvaderCreate(int i)
    {
        yield return null;
        // Random.value is in [0,1], so each gap is 0.22 to 1.22 seconds. Example: Invaderkz 5
        // gives five coroutines in a chain, each spawning one invader and then starting the next
        // with i-1, until i reaches 0.
        float INs = UnityEngine.Random.value;
        yield return new WaitForSeconds(0.22f + INs);
        var pos = new Vector3(-10, 10, 0);
        // Every invader spawns at the same point (-10, 10).
        Instantiate(invader.gameObject, pos, Quaternion.identity);
        i--;
        if (i != 0)
        {
            StartCoroutine(InvaderCreate(i));
        }
    }
    IEnumerator WaitStart()
    {
        yield return null;
        yield return new WaitForSeconds(2);
        startgame();
    }

    public void OnClick()
    {
        //ステージクリアしたら次のステージ
        if (clear == 1)
        {
            // stage was already raised at clear, so stage 2 here means stage 1 was cleared.
            if(stage == 2)
            {
                Application.LoadLevel("scene(Stage2)");
            }
            else if(stage == 3)
            {
                Application.LoadLevel("Stage3");
            }
            else if (stage == 4)
            {
                Application.LoadLevel("StageCloarScene");
            }
        }
    }
    void Update () {
    }

    public void DestroyInvader()
    {
        lastInvader--;
        FindObjectOfType<Camerascript>().Score();
        if (lastInvader == 0)
        {
            
            if (stage == 3)
            {
                // In stage 3 the last kill shows the boss HP gauge and asks Boss3 to create the
                // boss instead of clearing the stage.
                hp_gage.SetActive(true);
                boss3.BossCreate();
            }
            else
            {
                StartCoroutine(WaitClear());
                // The clear text appears three seconds later, but stage and clear change at once.
                stage++;
                clear++;
            }
        }
    }
    
    public int Stage()
    {
         return stage;
    }

    public void AddStage()
    {
        stage++;
    }

    public void Clear()
    {
        // Stage 4 shows the clear text and awards the bonus after the delay; other stages show the
        // clear button immediately without the bonus.
        clear++;
        if(stage == 4)
        {
            StartCoroutine(WaitClear());
        }
        else
        {
            clear_button.SetActive(true);
        }
    }

    IEnumerator WaitClear()
    {
        yield return null;
        yield return new WaitForSeconds(3);
        var pos1 = new Vector3(-4, 0, 0);
        Instantiate(cleartxt.gameObject, pos1, Quaternion.identity);
        clear_button.SetActive(true);
        // The bonus uses the lives left when the text appears, three seconds after the clear.
        camerascript.Add_Clear_Score(battery_script.get_lifect());
    }

    public void Pause_Button()
    {
        // A timeScale of 0 stops deltaTime-based movement and scaled WaitForSeconds timers; Update
        // still runs.
        Time.timeScale = 0;
        kaijo_button.SetActive(true);
    }
    public void Pause_kaijo_Button()
    {
        Time.timeScale = 1;
        kaijo_button.SetActive(false);
    }
}
