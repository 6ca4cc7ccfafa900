/*
 * Moves the object one fixed step sideways per horizontal swipe of the first touch, playing a
 * whoosh sound each time. Two flags make the steps alternate: left starts true and right false, so
 * the first accepted swipe must go left, after which only a right swipe is taken, and so on,
 * keeping the object between its start and one step to its left. Vertical distance is measured on
 * release but drives no movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwipeTest : MonoBehaviour
{
    public float minSwipeDistY;
    public float minSwipeDistX;


    private Vector2 startPos;


    float speedX;
    public float horizontalSpeed;


    /// <summary>
    /// Exactly one of these is true at a time; each accepted step flips both.
    /// </summary>
    bool right = false;
    bool left = true;


    // Use this for initialization
    void Start ()
    {
  

    }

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
                    //Get the direction from the starting position to the ending position
                    Vector3 distanceVertical = new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0);

                    if (distanceVertical.magnitude > minSwipeDistY)
                    {
                        float dirVertical = Mathf.Sign(touch.position.y - startPos.y);

                        if (dirVertical > 0)
                        {
                        }
                        else if (dirVertical < 0)
                        {
                        }

                    }
             

                    Vector3 distanceHorizontal = new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0);

                    if (distanceHorizontal.magnitude > minSwipeDistX)
                    {
                        float dirHorizontal = Mathf.Sign(touch.position.x - startPos.x);


                        if (dirHorizontal > 0)
                        {
                            if (right)
                            {
                                FindObjectOfType<AudioManager>().Play("Whoosh_3");

                                speedX = horizontalSpeed;
                         
                                // Translate moves the object at once by speedX along its local x
                                // axis, so horizontalSpeed is a distance per swipe, not a rate;
                                // with horizontalSpeed 2 a left swipe from x 0 lands at -2 and the
                                // next right swipe returns it to 0.
                                transform.Translate(speedX, 0, 0);
                          
                                right = false;
                                left = true;
                            }

                        }
                        else if (dirHorizontal < 0 && left)
                        {

                            FindObjectOfType<AudioManager>().Play("Whoosh_3");

                            speedX = -horizontalSpeed;
                       
                            transform.Translate(speedX, 0, 0);

                           
                            left = false;
                            right = true;

                        }
                    }

                    break;                                      
            }
        }
    }


}
