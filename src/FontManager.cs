/*
 * When the system language is Russian, replaces the attached Text's font at start with one loaded
 * from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontManager : MonoBehaviour
{

    Text text;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            text.font = Resources.Load<Font>("fonts/Roboto-BlackItalic");
        }
    }
}
