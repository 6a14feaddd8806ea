/*
 * Holds the score and the shared trail flag. Each frame it writes the score and the first enemy's
 * contact state to two text objects found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    GameObject PointUI;
    GameObject HitUI;
    int score = 0;
    public bool trail;
    void Start()
    {
        PointUI = GameObject.Find("pointText");
        HitUI = GameObject.Find("hitText");
    }

    void Update()
    {
        int oimoNum = Enemy.instance.oimoNum;
        printPoint();
        printOIMO(oimoNum);
    }

    public void CountPoint(int n)
    {
        score += n;
        Debug.Log(n);
    }

    void printPoint()
    {
        // F2 adds two decimals, so a score of 10 shows as 10.00.
        PointUI.GetComponent<Text>().text = "現在のポイント" + score.ToString("F2");
    }

    public void printOIMO(int n)
    {
        // Values other than 0 or 1 leave the text unchanged.
        if(n == 0)
        {
            HitUI.GetComponent<Text>().text = "NoOIMO!!";
        }

        if(n == 1)
        {
            HitUI.GetComponent<Text>().text = "YesOIMO!!";
        }
    }

    public void ChangeBool(int a)
    {
        if(a == 0)
        {
            trail = false;
        }

        if(a == 1)
        {
            trail = true;
        }
    }
}
