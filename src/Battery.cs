/*
 * Drives the player cannon. It moves sideways while exactly one of the left/right button flags is
 * held, and it fires missiles in bursts of four with a reload. It passes life loss to Life and
 * flashes through a layer swap after each hit. It applies item effects when CatchItems calls the
 * getItem methods. The item buttons start hidden and are shown by a pickup; the push handlers hide
 * them again when the stock runs out.
 */
using UnityEngine;
using System.Collections;

public class Battery : MonoBehaviour {
    public float rateX = 11;
    public float minX = -11;
    public float maxX = 11;
    public Transform missile;
    public int lifect = 5;
    Life life;
    public Transform Kinokotrans;
    public Transform Bombstrans;
    public Transform Barryertrans;
    public float interval = 1f;
    public int kinokougeki;
    public int bombs;

    private int rightpush;
    private int leftpush;
    private Renderer renderer;
    private GameObject kinoko_button_trans;
    private GameObject bombs_button_trans;
    /// <summary>
    /// Shots left in the current burst: 4 down to 1 can fire, 0 starts the reload, and -1 means a
    /// reload is in progress.
    /// </summary>
    int dansuu=4;
    void Start()
    {
        kinoko_button_trans = GameObject.Find("Kinoko_Button");
        // Each button is found before it is deactivated because GameObject.Find returns only
        // active objects; the reference is kept so the button can be reactivated later.
        kinoko_button_trans.SetActive(false);
        bombs_button_trans = GameObject.Find("Bombs_Button");
        bombs_button_trans.SetActive(false);

        life = GameObject.Find("Life").GetComponent<Life>();
        renderer = GetComponent<MeshRenderer>();
    }
    void Update()
    {
        float targetPosition = 0.0f;
        // Only one flag held moves the cannon; with both or neither held, the offset stays 0.
        if (rightpush == 1 && leftpush == 0)
        {
            // Example: with rateX 11 at 60 frames a second, deltaTime ≈ 0.0167, so the cannon
            // moves about 0.18 units per frame.
            targetPosition = targetPosition + rateX * Time.deltaTime;
        }
        else
        {
            if (leftpush == 1 && rightpush == 0)
            {
                targetPosition = targetPosition - rateX * Time.deltaTime;
            }
        }
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Clamp(pos.x + targetPosition, minX, maxX);
        transform.localPosition = pos;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
        }
        else if (other.tag == "Invader")
        {
            // The count is decremented before Life receives it, so the hit at lifect 1 is the one
            // that ends the game; LifeDM checks for 0.
            lifect--;
            life.LifeDM(lifect);
            StartCoroutine("Muteki");
        }
    }

    IEnumerator Muteki()
    {
        // The object is on layer "Water" for the whole flash and returns to "player" at the end.
        // Ten cycles of 0.05 + 0.05 seconds make about one second of scaled time.
        gameObject.layer = LayerMask.NameToLayer("Water");
        int count = 10;
        Color currentColor = Color.red;
        MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer renderer in renderers)
        {
            renderer.material.color = currentColor;
        }
        while (count > 0)
        {
            currentColor = Color.white;
            foreach (MeshRenderer renderer in renderers)
            {
                renderer.material.color = currentColor;
            }

            yield return new WaitForSeconds(0.05f);

            currentColor = Color.black;
            renderers = GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer renderer in renderers)
            {
                renderer.material.color = currentColor;
            }

            yield return new WaitForSeconds(0.05f);

            count--;

            currentColor = Color.white;
            renderers = GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer renderer in renderers)
            {
                renderer.material.color = currentColor;
            }

        }
        gameObject.layer = LayerMask.NameToLayer("player");
    }

    public void Attack_push()
    {
        // Example: four presses fire four missiles (4→0). The fifth press starts the 1.3-second
        // timer and sets -1. Presses at -1 match neither branch, so they do nothing until timer
        // resets the count to 4.
        if (dansuu <= 4&dansuu>0)
        {
            Instantiate(missile, transform.localPosition, Quaternion.identity);
            dansuu--;
        }
        else if (dansuu == 0)
        {
            StartCoroutine("timer");
            dansuu--;
        }
        
    }
    IEnumerator timer()
    {
        yield return new WaitForSeconds(1.3f);
        dansuu = 4;
    }
    public void RightPushDown()
    {
        rightpush = 1;// 右に移動
    }
    public void RightPushUp()
    {
        rightpush = 0;
    }

    public void LeftPushDown()
    {
        leftpush = 1;
    }
    public void LeftPushUp()
    {
        leftpush = 0;
    }

    public void getItem()
    {
        // The count is set to 3, not added to, so a second pickup does not stack.
        this.kinokougeki = 3;
        kinoko_button_trans.SetActive(true);
    }

    public void getItem2()
    {
        bombs = 1;
        bombs_button_trans.SetActive(true);
    }

    public void getItem3()
    {
       // A shield is spawned at the cannon; CatchItems destroys any existing "Barryer(Clone)"
       // first.
       Instantiate(Barryertrans, transform.localPosition, Quaternion.identity);
    }

    public void getItem4()
    {
        StartCoroutine(SpeedUp());
    }

    IEnumerator SpeedUp()
    {
        // Each call starts its own coroutine, and each one writes 11 back when its own 15 seconds
        // end.
        rateX = 20;
        yield return new WaitForSeconds(15);
        rateX = 11;
    }

    public void kinoko_push_button()
    {
        if (this.kinokougeki > 0)
        {
            Instantiate(Kinokotrans, transform.localPosition, Quaternion.identity);
            this.kinokougeki--;
        }
        if (this.kinokougeki == 0)
        {
            kinoko_button_trans.SetActive(false);
        }  
    }

    public void bombs_push_button()
    {
        if (this.bombs > 0)
        {
            Vector3 pos = transform.localPosition;
            Quaternion rotation = Quaternion.Euler(270, 0, 0);
            // The rotation is also written to the Bombstrans prefab reference before the copy is
            // made.
            Bombstrans.rotation = rotation;
            Instantiate(Bombstrans, pos, rotation);
            bombs--;
        }
        if (this.bombs == 0)
        {
            bombs_button_trans.SetActive(false);
        }
    }

    /// <summary>
    /// Gamecontrol reads this at stage clear to compute the life bonus.
    /// </summary>
    public int get_lifect()
    {
        return lifect;
    }
}
