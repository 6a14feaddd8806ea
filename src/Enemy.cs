/*
 * Pushes this body toward the object named Player while the manager's shared trail flag is on, and
 * Q toggles that flag. Touching Player sets oimoNum to 1 and leaving it sets oimoNum to 0, which
 * the manager reads through the static first instance.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public static Enemy instance;

    GameObject gm;
    GameObject player;
    Rigidbody rb;

    public int oimoNum;



    bool trail;
    bool inputQ;

    [SerializeField] float trailForce = 0.3f; 

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        gm = GameObject.Find("Manager");
        player = GameObject.Find("Player");

        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        inputQ = Input.GetKeyDown(KeyCode.Q);

        TrailPlayer();
    }



    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name == "Player")
        {
            oimoNum = 1;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.name == "Player")
        {
            oimoNum = 0;
        }
    }

    //プレイヤーを追いかける
    void TrailPlayer()
    {
        trail = gm.GetComponent<GameManager>().trail;

        // The flag is shared, so only the first enemy flips it; every enemy then follows it.
        if (inputQ && instance == this)
        {
            if (!trail)
            {
                gm.GetComponent<GameManager>().ChangeBool(1);
                
            }
            // trail is a local copy that ChangeBool doesn't update, so each press runs only one of
            // the two branches.
            if (trail)
            {
                gm.GetComponent<GameManager>().ChangeBool(0);
            }
        }

        if (trail)
        {
            Vector3 toPlayer = player.transform.position - transform.position;
            // The force scales with distance: 10 units away with trailForce 0.3 gives a force of 3
            // each frame.
            rb.AddForce(toPlayer * trailForce);
        }
    }
    
}
