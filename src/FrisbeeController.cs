/*
 * Throws a frisbee toward the dog when the device is shaken or the G key is pressed, then flies it
 * each frame until the dog's mouth reaches it. A shake is found by keeping a slow low-pass average
 * of the accelerometer and comparing each new reading against it. A throw needs no frisbee in
 * flight, the StateController in its idle state and the dog at z above -0.5. Flight and catch are
 * shared with other code through the isFrisbeeFlying and isFrisbeeCaught flags on the
 * StateController, which ThrowFrisbee sets and Update reads.
 */
using UnityEngine;

public class FrisbeeController : MonoBehaviour
{
    public Transform frisbeeStartTransform;
    public Transform dogTransform;
    public StateController stateController;

    public GameObject dogMouthFrisbeeGO;

    /// <summary>
    /// Forward speed in units per second.
    /// </summary>
    float frisbeeFlyingSpeed = 1.8f;
    float frisbeeDogOffset = 1f;


    float lowPassFilterFactor;
    Vector3 lowPassValue;
    float accelerometerUpdateInterval = 1.0f / 60.0f;

    float lowPassKernelWidthInSeconds = 1.0f;

    float shakeDetectionThreshold = 1.8f;


    // Use this for initialization
    void Start()
    {

        // With these values the factor is (1/60) / 1, about 0.0167, so each frame the filtered
        // value moves about 1.7% of the way toward the raw reading.
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        // Squared once so Update can compare against sqrMagnitude without a square root: 1.8
        // becomes 3.24.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Seeds the filter with the current reading so it starts from the device's present tilt
        // rather than from zero.
        lowPassValue = Input.acceleration;

    }

    // Update is called once per frame
    void Update()
    {
        bool hasShaking = false;
        Vector3 acceleration = Input.acceleration;
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        // Raw reading minus the slow average leaves only the sudden change, so gravity and a
        // steady tilt mostly cancel out.
        Vector3 deltaAcceleration = acceleration - lowPassValue;
        if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
        {
            hasShaking = true;
        }

        if (Input.GetKeyDown(KeyCode.G) || hasShaking)
        {
            if (!stateController.isFrisbeeFlying && stateController.currentState == stateController.idleState)
            {
                if (dogTransform.position.z > -.5f)
                {
                    ThrowFrisbee();
                }
            }
        }

        if (stateController.isFrisbeeFlying)
        {
            // Moves along the frisbee's own forward axis, so the path follows the aim and pitch
            // set in ThrowFrisbee.
            transform.position += transform.forward * frisbeeFlyingSpeed * Time.deltaTime;

            Vector3 rotAngle = transform.localEulerAngles;
            // Pitch grows by 13 degrees per second, so the -20 launch pitch levels out after about
            // 1.5 seconds and then dips, bending the path downward.
            rotAngle.x += 13 * Time.deltaTime;
            transform.localEulerAngles = rotAngle;

            // A catch is any frame where the mouth copy is within 0.15 units; the flying frisbee
            // is hidden and the mouth copy shown, and isFrisbeeFlying is left as it is.
            if (Vector3.Distance(dogMouthFrisbeeGO.transform.position, transform.position) < .15f)
            {
                GetComponent<MeshRenderer>().enabled = false;

                dogMouthFrisbeeGO.GetComponent<MeshRenderer>().enabled = true;
                stateController.isFrisbeeCaught = true;
            }
        }
    }

    /// <summary>
    /// Public and does no checks of its own; the guards live in Update.
    /// </summary>
    public void ThrowFrisbee()
    {
        GetComponent<MeshRenderer>().enabled = true;

        transform.position = frisbeeStartTransform.position;

        Vector3 throwTarget = dogTransform.position;
        throwTarget.y = transform.position.y;
        // Pulls the aim 1 unit toward x = 0: a dog at x = 0.4 gives -0.6, and at x = -1.2 gives
        // -0.2; Mathf.Sign(0) is 1, so a dog at x = 0 gives -1, which the clamp then makes -0.7.
        throwTarget.x -= frisbeeDogOffset * Mathf.Sign(throwTarget.x);

        Debug.Log("ThrowTowards X::::" + throwTarget.x);

        throwTarget.x = Mathf.Clamp(throwTarget.x, -.7f, .7f);

        stateController.movementController.ResetTriggers();
        stateController.movementController.LoseCuriosity();

        // LookAt sets the yaw toward the target first; the pitch is then overwritten with -20,
        // which tilts the nose upward.
        transform.LookAt(throwTarget);

        Vector3 rotAngle = transform.localEulerAngles;
        rotAngle.x = -20f;
        transform.localEulerAngles = rotAngle;

        // Puts the mouth copy back at its parent's origin before the next catch.
        dogMouthFrisbeeGO.transform.localPosition = Vector3.zero;

        stateController.isFrisbeeFlying = true;
        stateController.isFrisbeeCaught = false;
    }

}
