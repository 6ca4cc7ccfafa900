using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public GameObject tutorPopup;
    public Animator tutorAnim;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("Complete_Tutorial"))
        {
            // Invoke looks the method up by name, so renaming ShowTutorPopup breaks this without a
            // compile error.
            Invoke("ShowTutorPopup", 3f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ShowTutorPopup()
    {
        tutorPopup.SetActive(true);

        tutorAnim.SetTrigger("show");
    }


    public void CloseTutorial()
    {
        tutorAnim.SetTrigger("idle");
        tutorPopup.SetActive(false);


        // Only the presence of this key matters; once set, later launches skip the popup.
        PlayerPrefs.SetInt("Complete_Tutorial", 1);
    }


    
}
