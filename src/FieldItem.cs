using UnityEngine;

/// <summary>
/// Collectable that floats up, spins, and gives 10 points when the player touches it.
/// </summary>
public class FieldItem : MonoBehaviour
{
    Rigidbody rb;
    Vector3 rotateSpeed = new Vector3(0, 0.5f,0);
    GameObject gm;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        gm = GameObject.Find("Manager");
    }

    // Update is called once per frame
    void Update()
    {
        // Pushes upward only while at or below height 3, so the item bobs around that level.
        if (transform.position.y <= 3)
        {
            rb.AddForce(0, 1.0f, 0);
        }

        rb.AddTorque(rotateSpeed);
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name == "Player")
        {
            Destroy(this.gameObject);
            gm.GetComponent<GameManager>().CountPoint(10);
        }
    }
}
