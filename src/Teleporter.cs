using UnityEngine;

/// <summary>
/// Launches the player with an impulse when it touches this object.
/// </summary>
public class Teleporter : MonoBehaviour
{
    Vector3 pVec = new Vector3(1000f,110,0);
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        // Found once in Start, so the player must already exist under the name Player.
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name =="Player")
        {
            player.GetComponent<Rigidbody>().AddForce(pVec, ForceMode.Impulse);
        }
    }
}
