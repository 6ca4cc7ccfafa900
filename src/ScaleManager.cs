/*
 * Adjusts two UI slides once at startup to fit the screen shape. It picks a vertical offset, and
 * for the narrowest shapes a scale, from the main camera's aspect ratio, which is width divided by
 * height.
 */
using UnityEngine;

public class ScaleManager : MonoBehaviour
{
    public GameObject slide1;
    public GameObject slide2;

    private void Start()
    {
        // A 1080 by 2220 portrait screen gives about 0.486 and lands here. Aspect values in the
        // gaps between branches, such as 0.5625 for 1080 by 1920, leave the slides as laid out.
        if(Camera.main.aspect > 0.48f && Camera.main.aspect < 0.49f)
        {
            slide1.GetComponent<RectTransform>().localPosition = new Vector3(0, 370, 0);
            slide2.GetComponent<RectTransform>().localPosition = new Vector3(0, -370, 0);
            slide1.GetComponent<RectTransform>().localScale = new Vector3(1.16f, 1.16f, 1.16f);
            slide2.GetComponent<RectTransform>().localScale = new Vector3(1.16f, 1.16f, 1.16f);
        }
        else if (Camera.main.aspect > 0.46f && Camera.main.aspect < 0.47f)
        {
            // A 1080 by 2340 screen gives about 0.462 and gets this larger offset and scale.
            slide1.GetComponent<RectTransform>().localPosition = new Vector3(0, 390, 0);
            slide2.GetComponent<RectTransform>().localPosition = new Vector3(0, -390, 0);
            slide1.GetComponent<RectTransform>().localScale = new Vector3(1.22f, 1.22f, 1.22f);
            slide2.GetComponent<RectTransform>().localScale = new Vector3(1.22f, 1.22f, 1.22f);
        }
        else if (Camera.main.aspect >= 0.625f && Camera.main.aspect < 0.7f)
        {
            // This range only moves the slides and keeps their scale; 720 by 1080 gives about
            // 0.667 and lands here.
            slide1.GetComponent<RectTransform>().localPosition = new Vector3(0, 320, 0);
            slide2.GetComponent<RectTransform>().localPosition = new Vector3(0, -320, 0);
        }
        else if (Camera.main.aspect == 0.6f)
        {
            // This uses exact float equality, so only an aspect that computes to exactly 0.6f
            // matches.
            slide1.GetComponent<RectTransform>().localPosition = new Vector3(0, 320, 0);
            slide2.GetComponent<RectTransform>().localPosition = new Vector3(0, -320, 0);
        }
    }

    private void Update()
    {
    }
}
