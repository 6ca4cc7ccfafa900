using UnityEngine;

/// <summary>
/// Pushes the player car forward while the race runs and turns it while a steering button is held.
/// </summary>
public class DriftCarController : MonoBehaviour
{
    public float hp;
    /// <summary>
    /// Negative, so Right turns clockwise.
    /// </summary>
    public float torqueSpeed;

    Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (Params.driftAddForce)
        {
            rb.AddForce(transform.up * hp);
        }
    }

    public void Left()
    {
        rb.AddTorque(-torqueSpeed);
    }

    public void Right()
    {
        rb.AddTorque(torqueSpeed);
    }
}
