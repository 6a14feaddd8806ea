/*
 * Cycles a selection index through 0, 1 and 2 on each P press and moves three named scene objects
 * one spot along. The first instance registers itself statically so other scripts can read the
 * index.
 */
using UnityEngine;

public class CircleMove : MonoBehaviour
{
    private GameObject player;
    private GameObject moai;
    private GameObject capsule;
    private GameObject tmp;

    public int cNum;
    public static CircleMove instance;

    Vector3 pPos = Vector3.zero;
    Vector3 mPos = Vector3.zero;
    Vector3 cPos = Vector3.zero;

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        player = GameObject.Find("Player");
        moai = GameObject.Find("oimoai");
        capsule = GameObject.Find("Capsule");
        tmp = GameObject.Find("Temp");

    }

    // Update is called once per frame
    void Update()
    {
        SwitchingArea();
    }

    void SwitchingArea()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            NumRotate();
            pPos = player.transform.position;
            mPos = moai.transform.position;
            cPos = capsule.transform.position;

            // All three positions are cached above, so no assignment reads a spot that has already
            // been overwritten.
            player.transform.position = cPos;
            moai.transform.position = pPos;
            capsule.transform.position = mPos;

            Debug.Log(cNum);


        }
    }

    void NumRotate()
    {
        cNum++;
        // Example: an index of 2 steps to 3, which wraps back to 0.
        if (cNum >= 3)
        {
            cNum = 0;
        }
    }
   
}
