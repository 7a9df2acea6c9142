/*
 * Follows the first finger on screen and, once it has stayed near its starting point for over 0.3
 * seconds, marks a long press and moves a follow target to a world position taken from the
 * finger's screen position. Other fingers are ignored until every finger has lifted. Touch start,
 * long-press and release are passed to the StateController through isTouchExist and isLongPress,
 * and release also resets its state timer. On Android, Awake asks the current activity to hide its
 * splash, and any exception from that call is ignored.
 */
using UnityEngine;

public class LongPressController : MonoBehaviour {

	/// <summary>
	/// Set on frames with no touches, so the next touch that appears becomes the tracked finger.
	/// </summary>
	bool _isAllTouchUp;
	int _firstTouchId;
	Vector2 _downTouchPos;
	float _prevTouchPosX;

	bool _isLongPress = false;

    bool _shouldDogFollowTouch = false;
    public Transform followTarget;

    /// <summary>
    /// Seconds the tracked finger has been held, counted only in Moved or Stationary frames and set
    /// back to zero on release.
    /// </summary>
    float _touchDownTime;

    public BeagleMovementController movementController;

    /// <summary>
    /// Together with the positive bound, spans x from -1 to 1 and z from -1.9 to 4.
    /// </summary>
    Vector3 _negativeBound = new Vector3(-1f, 0f, -1.9f);
    Vector3 _positiveBound = new Vector3(1f, 0f, 4f);

    public StateController stateController;

    public State longPressFollowState;

    void Awake()
    {
        try
        {
            AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject javaObject = unityActivity.GetStatic<AndroidJavaObject>("currentActivity");
            javaObject.Call("updateSplash", "hide");
        }
        catch (System.Exception e){}
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		bool isTouch = false;

		if (Input.touchCount > 0) {
			Touch[] touches = Input.touches;

			int touchIdx = -1;

			// The first touch's id is taken only at the start of a new touch sequence.
			if (_isAllTouchUp) {
				_firstTouchId = Input.touches[0].fingerId;
				touchIdx = 0;
			}

			// Found by fingerId, since a finger's index in the array can change as other fingers
			// land or lift.
			for (int i = 0; i < Input.touchCount; i++) {
				if (touches [i].fingerId == _firstTouchId) {
					touchIdx = i;
				}
			}

			if (touchIdx >= 0) {
				isTouch = true;
				Touch touch = touches [touchIdx];

				Vector2 touchPos = touch.position;

				if (touch.phase == TouchPhase.Began) {
					_downTouchPos = touchPos;
					_prevTouchPosX = _downTouchPos.x;
					_isLongPress = true;
					
					stateController.isTouchExist = true;
				} else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
                    Vector2 offset = touchPos - _downTouchPos;
                    float dist = offset.magnitude;

					// Drifting more than 5% of screen height, about 96 pixels on a 1920-pixel-tall
					// screen, cancels the long press until the next Began.
					if (dist > Screen.height * .05f) {
						_isLongPress = false;
					}

                    _touchDownTime += Time.deltaTime;

                    if (_touchDownTime > .3f && _isLongPress)
                    {
                        // isLongPress is set on the frame following starts; while following, this
                        // branch is skipped.
                        if (!_shouldDogFollowTouch)
                        {
                        	stateController.isLongPress = true;
                        }
                        _shouldDogFollowTouch = true;
                    }

                    if (_shouldDogFollowTouch)
                    {
                        // Screen position is scaled to 0..1 on each axis; screen x goes into the x
                        // component and screen y into z, with 0 for height.
                        Vector2 touchPosLerp = new Vector2(touchPos.x / Screen.width, touchPos.y / Screen.height);
                        followTarget.position = SELMERELMathf.Lerp(_negativeBound, _positiveBound, new Vector3(touchPosLerp.x, 0f, touchPosLerp.y));
                    }

					float horzDelta = _prevTouchPosX - touchPos.x;

                    _prevTouchPosX = touchPos.x;

				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                    // Release clears both flags and the hold time, so the next press has to wait
                    // the full 0.3 seconds again.
                    stateController.isTouchExist = false;
                    stateController.isLongPress = false;
					stateController.ResetStateTimer();

                    _touchDownTime = 0f;
                    _shouldDogFollowTouch = false;
				}
			}

			_isAllTouchUp = false;
		} else {
			_isAllTouchUp = true;	
		}

		if (!isTouch) {
		}
	}
}
