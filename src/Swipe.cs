/*
 * Turns a horizontal flick of the first touch into a Rigidbody2D velocity: the touch start is
 * stored, and on release the x distance is checked against minSwipeDistX before the body is pushed
 * left or right at 100 units.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Swipe : MonoBehaviour
{
     public float minSwipeDistY;

    public float minSwipeDistX;


    private Vector2 startPos;

   
    public Rigidbody2D rb;

    private RectTransform rectTransform;

    private Vector3 destination;

    // Use this for initialization
    void Start()
  {
        rb = GetComponent<Rigidbody2D>();

        rectTransform = GetComponent<RectTransform>();


        destination = new Vector3(transform.position.x + 250f, transform.position.y, transform.position.z);



    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    // Record initial touch position.
                    startPos = touch.position;

                    break;

                //Report that the touch has ended when it ends
                case TouchPhase.Ended:
                    //Get the horizontal distance from the starting position to the ending position


                    Vector3 distance = new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0);
                    // Only the x components are subtracted, so vertical movement never counts; for
                    // example a start at x 100 and a release at x 300 give 200, which passes a
                    // minSwipeDistX of 50 and yields direction +1.
                    if(distance.magnitude > minSwipeDistX)
                    {
                        float dir = Mathf.Sign(touch.position.x - startPos.x);

                        if (dir > 0)
                        {
                            rb.velocity = new Vector2(100f, 0);
                            // The ±50 limit is read once, at release, so a body already at or past
                            // that edge is held still instead of being pushed further out.
                            if(rectTransform.position.x >= 50f)
                            {
                                rb.velocity = Vector2.zero;
                                
                            }

                            
                        }
                        else if (dir < 0)
                        {
                            rb.velocity = new Vector2(-100f, 0);
                            if (rectTransform.position.x <= -50f)
                            {
                                rb.velocity = Vector2.zero;

                            }

                        }
                    }
                        break;
            }

        }


    } 

 
}
