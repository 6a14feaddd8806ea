/*
 * Y toggles a flag. While the flag is set, the object turns rotateSpeed degrees about its local Y
 * axis every frame, so the spin speed depends on frame rate.
 */
using UnityEngine;

public class Yuka_Contoroller : MonoBehaviour
{
    [SerializeField] float rotateSpeed = 0.1f;
    bool rotateCheck = false;
    Transform myTransform;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        myTransform = this.transform;

        RotateYuka();
        RotateYukaAlways(rotateCheck);
    }

    void RotateYuka()
    {
        if (Input.GetKeyDown(KeyCode.Y))
        {
            if (rotateCheck == true)
            {
                rotateCheck = false;
            }
            else
            {
                rotateCheck = true;
            }
        }
    }

    void RotateYukaAlways(bool t)
    {
        if(t == true)
        {
            // At 0.1 degrees and 60 frames per second this is 6 degrees per second.
            myTransform.Rotate(0.0f, rotateSpeed, 0.0f);
        }
    }
}
