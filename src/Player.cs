/*
 * Samples raw axes in Update and sets camera-relative velocity in FixedUpdate. It keeps the
 * vertical velocity so gravity and jumps still act, and Space adds an upward force.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private float speed = 10;
    private float jumpForce = 500f;
    private float inputHorizontal;
    private float inputVertical;
    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        inputHorizontal = Input.GetAxisRaw("Horizontal");
        inputVertical = Input.GetAxisRaw("Vertical");

        jumpUp();
    }

    private void FixedUpdate()
    {
        // Flattening the forward vector and renormalizing it keeps a tilted camera from slowing
        // movement or pushing into the ground.
        Vector3 cameraForward = Vector3.Scale(Camera.main.transform.forward, new Vector3(1, 0, 1)).normalized;
        Vector3 moveForward = cameraForward * inputVertical + Camera.main.transform.right * inputHorizontal;
        rb.velocity = moveForward * speed + new Vector3(0, rb.velocity.y, 0);

        // Facing is only updated while moving, so the body keeps its last heading.
        if (moveForward != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(moveForward);
        }
    }

    void jumpUp()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            rb.AddForce(transform.up * jumpForce);
        }
    }
}
