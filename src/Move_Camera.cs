using UnityEngine;

/// <summary>
/// Follows the player by the same offset each frame and orbits it on the Y axis while the right
/// mouse button is held.
/// </summary>
public class Move_Camera : MonoBehaviour
{
    private GameObject targetObj;
    private Vector3 targetPos;
    private int playNum;
    private string playName;

    // Start is called before the first frame update
    void Start()
    {
        targetObj = GameObject.Find("Player");
            targetPos = targetObj.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves by the player's movement since the last frame, which keeps the starting offset.
        transform.position += targetObj.transform.position - targetPos;
        targetPos = targetObj.transform.position;

        if (Input.GetMouseButton(1))
        {
            float x = Input.GetAxis("Mouse X");
          
            transform.RotateAround(targetPos, Vector3.up, x * Time.deltaTime * 200f);

        }

    }
}
