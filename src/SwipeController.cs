/*
 * Sends a horizontal swipe as a short pulse on the StateController's isSwipeTriggered flag. Press
 * and release come from mouse button events, which touches also raise. A release that was fast or
 * covered enough distance sets the flag, and a later frame clears it after about 0.1 seconds.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour
{
    Vector3 _initPos;
    Quaternion _initRot;

    float _lastSwimTime = 0;

    float mouseDownXPos = 0;
    float mouseDownTime = 0;

    public StateController stateController;

    float swipeAutoDisableCooldown = 0.1f;
    float swipeAutoDisableTime = 0f;

    public float swimSpeed = 1f;
    // Use this for initialization
    void Start()
    {
        // Makes touches raise mouse events, so the same code serves both mouse and touch input.
        Input.simulateMouseWithTouches = true;
    }

    // Update is called once per frame
    void Update()
    {
        bool isSwipeTriggered = false;

        float sign = -Mathf.Sign(Input.mousePosition.x - mouseDownXPos);
        if (Input.GetMouseButtonDown(0))
        {
            mouseDownXPos = Input.mousePosition.x;
            mouseDownTime = Time.time;
        }
        if (Input.GetMouseButtonUp(0))
        {
            float swipeDist = Mathf.Abs(Input.mousePosition.x - mouseDownXPos);
            float swipeDistNormalized = swipeDist / Screen.width;
            float swipeTime = Time.time - mouseDownTime;
            // Speed is in screen widths per second: 0.2 of the width in 0.1 seconds gives 2 and
            // counts as a swipe, and moving over 0.35 of the width counts at any speed.
            float swipeSpeed = swipeDistNormalized / swipeTime;

            if (swipeSpeed > 1f || swipeDistNormalized > .35f)
            {
                isSwipeTriggered = true;
                // Marks the earliest moment the flag may be cleared.
                swipeAutoDisableTime = Time.time + swipeAutoDisableCooldown;
            }
        }

        if (isSwipeTriggered)
        {
            Debug.Log("Swipe");

            stateController.isSwipeTriggered = true;
        }

        // Cleared on the first frame past the deadline, so the flag stays on for at least 0.1
        // seconds for the states to see.
        if (stateController.isSwipeTriggered && Time.time > swipeAutoDisableTime)
        {
            stateController.isSwipeTriggered = false;
        }
    }
}
