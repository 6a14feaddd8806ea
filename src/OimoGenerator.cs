/*
 * Spawns the player in Awake from one of three prefabs picked by CircleMove's index, and names it
 * Player for the scripts that find it by that name. K and L each drop a copy of oimoCupsule or
 * enemyBox at a random spot ten units up.
 */
using UnityEngine;

public class OimoGenerator : MonoBehaviour
{
    public GameObject oimoCupsule;
    public GameObject enemyBox;

    private GameObject player;
    public GameObject block;
    public GameObject oimoai;
    public GameObject capsule;
    private GameObject selecter;
    private int selNum;

    bool inputK;
    bool inputL;



    void Awake()
    {
        // Awake runs before any Start, so Player exists when other scripts look it up.
        GetPlayer();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        inputK = Input.GetKeyDown(KeyCode.K);
        inputL = Input.GetKeyDown(KeyCode.L);

        OimoGenerate();
    }

    void OimoGenerate()
    {
        if (inputK)
        {
            GameObject oimo = Instantiate(oimoCupsule);
            // The int overload excludes the max, so x lies in -20 to 19 and z in -20 to 17.
            int randomPosX = Random.Range(-20, 20);
            int randomPosZ = Random.Range(-20, 18);

            oimo.transform.position = new Vector3(randomPosX, 10, randomPosZ);
        }

        if(inputL)
        {
            GameObject enemy = Instantiate(enemyBox);
            int randomPosX = Random.Range(-20, 20);
            int randomPosZ = Random.Range(-20, 18);

            enemy.transform.position = new Vector3(randomPosX, 10, randomPosZ);
        }
    }


    void GetPlayer()
    {
        //選択したものをロード
        selNum = CircleMove.instance.cNum;
        if (selNum == 0)
        {
            player = Instantiate(block);
        }
        else if (selNum == 1)
        {
            player = Instantiate(oimoai);
        }
        else
        {
            player = Instantiate(capsule);
        }
        player.name = "Player";
    }


}
