using UnityEngine;

public class Life : MonoBehaviour {
    public GameObject lifePrefab;
    GameObject[] lifes = new GameObject[5];
    // Use this for initialization
    void Start () {
        var pos = new Vector3(1.9f, 17, 0);
        // Five life icons are laid out 2 units apart from x 1.9 to 9.9 at y 17.
        for (int i = 0; i < lifes.Length; ++i)
        {
            lifes[i] = GameObject.Instantiate<GameObject>(lifePrefab);
            lifes[i].transform.position = pos;
            pos.x += 2;
        }

     }

    public void LifeDM(int lifect)
    {
        // Removes the first icon still present, so icons vanish left to right.
        foreach(GameObject life in lifes)
        {
            if (life != null){
                Destroy(life.gameObject);
                break;
            }
        }
        // The caller passes its count after decrementing, so the hit made at 1 passes 0 and ends
        // the game.
        if(lifect == 0)
        {
            Application.LoadLevel("GameOver");
        }
    }

    // Update is called once per frame
	void Update () {
	
	}
}
