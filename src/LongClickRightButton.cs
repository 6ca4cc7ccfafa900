/*
 * Right-turn counterpart of the left button. While pressed it calls Right on the car controller
 * once per physics step, and release clears the flag and resets the held-time counter to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class LongClickRightButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    private bool pointerDown;
    private float pointerDownTimer;

    public DriftCarController DriftCarController;

    public UnityEvent onLongClick;

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Reset();
    }

    void FixedUpdate()
    {
        if (pointerDown)
        {
            pointerDownTimer += Time.fixedDeltaTime;
            DriftCarController.Right();
        }
    }

    private void Reset()
    {
        pointerDown = false;
        pointerDownTimer = 0.0f;
    }
}
