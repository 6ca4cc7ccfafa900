using UnityEngine;

/// <summary>
/// Holds a Swipe reference and the player Transform, set in the inspector.
/// </summary>
public class SwipeCar : MonoBehaviour {
  


    public Swipe swipesControls;

    public Transform player;

    Vector3 desiredPosition;

	// Use this for initialization
	void Start () {

	   
	}

	// Update is called once per frame
	void Update ()
    {
        
    }
}
