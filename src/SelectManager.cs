/*
 * Each frame copies the index from the CircleMove on the object named GameManager and shows the
 * matching name in the Name text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectManager : MonoBehaviour
{
    public static SelectManager instance;
    GameObject mover;
    GameObject nameUI;
    public int rotate;

    // Start is called before the first frame update
    void Start()
    {
        mover = GameObject.Find("GameManager");
        nameUI = GameObject.Find("Name");

    }

    // Update is called once per frame
    void Update()
    {
        // Reading it every frame keeps the label in step with P presses.
        rotate = mover.GetComponent<CircleMove>().cNum;
        SelectUI();
    }

    void SelectUI()
    {
        // Other values leave the text as it is.
        if(rotate == 0)
        {
            nameUI.GetComponent<Text>().text = "oimo1080";
        }

        else if(rotate == 1)
        {
            nameUI.GetComponent<Text>().text = "moai1080";
        }

        else if (rotate == 2)
        {
            nameUI.GetComponent<Text>().text = "capsle1080";
        }
    }


}
