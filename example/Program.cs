/*
 * Builds the dog's scene in place of Unity's start-up and turns each line of standard input into
 * input for one or more frames, printing the dog's flags after each line. Components get their
 * references only after AddComponent has run Awake, so scripts should read them from Start on.
 * Start and Update wait for Engine.Frame, which calls Update in the order the components are added
 * here. The tests call BuildScene themselves.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start, in Unity's place: builds the scene, runs the frames of each input line, prints a status line.
/// </summary>
public static class Program
{
    /// <summary>Builds the scene as Unity's scene would hold it, every public reference set.</summary>
    public static (StateController dog, FrisbeeController frisbee, LongPressController longPress) BuildScene()
    {
        // Clears any earlier scene's behaviours, time and input, so each test can build the scene
        // afresh.
        Engine.NewScene();
        Screen.width = 360;
        Screen.height = 640;
        GameObject mainCamera = new GameObject("Main Camera");
        Camera.main = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<ScreenshotController>();

        State idle = NewState("Idle"), longPressFollow = NewState("LongPressFollow"), remain = NewState("Remain");
        LongPressDecision longPressDecision = ScriptableObject.CreateInstance<LongPressDecision>();
        idle.actions = new Action[] { ScriptableObject.CreateInstance<EndFetchAction>() };
        // In Idle a long press leads to LongPressFollow and anything else to Remain, which has no
        // actions or transitions; in LongPressFollow a long press leads to Remain and its end back
        // to Idle.
        idle.transitions = new[] { new Transition { decision = longPressDecision, trueState = longPressFollow, falseState = remain } };
        longPressFollow.transitions = new[] { new Transition { decision = longPressDecision, trueState = remain, falseState = idle } };

        GameObject dog = new GameObject("Beagle");
        dog.transform.position = new Vector3(0.7f, 0f, 1f);
        dog.AddComponent<Animator>();
        BeagleMovementController movementController = dog.AddComponent<BeagleMovementController>();
        StateController stateController = dog.AddComponent<StateController>();
        LongPressController longPressController = dog.AddComponent<LongPressController>();
        dog.AddComponent<SwipeController>().stateController = stateController;
        stateController.movementController = movementController;
        stateController.currentState = stateController.idleState = idle;
        stateController.remainState = remain;
        longPressController.followTarget = new GameObject("Follow Target").transform;
        longPressController.movementController = movementController;
        longPressController.stateController = stateController;
        longPressController.longPressFollowState = longPressFollow;

        Transform mouth = new GameObject("Mouth").transform;
        mouth.parent = dog.transform;
        // The Transform adds only the parent's position, so the mouth, and the hidden frisbee at
        // its origin, sit at (0.7, 0.3, 1.3) while the dog is at its start.
        mouth.localPosition = new Vector3(0f, 0.3f, 0.3f);
        GameObject mouthFrisbee = new GameObject("Mouth Frisbee");
        mouthFrisbee.transform.parent = mouth;
        mouthFrisbee.AddComponent<MeshRenderer>().enabled = false;

        GameObject frisbee = new GameObject("Frisbee");
        frisbee.AddComponent<MeshRenderer>().enabled = false;
        FrisbeeController frisbeeController = frisbee.AddComponent<FrisbeeController>();
        frisbeeController.frisbeeStartTransform = new GameObject("Frisbee Start").transform;
        // The chained assignment gives the start point and then the frisbee the same (0, 0.3,
        // -1.5).
        frisbee.transform.position = frisbeeController.frisbeeStartTransform.position = new Vector3(0f, 0.3f, -1.5f);
        frisbeeController.dogTransform = dog.transform;
        frisbeeController.stateController = stateController;
        frisbeeController.dogMouthFrisbeeGO = mouthFrisbee;
        return (stateController, frisbeeController, longPressController);
    }

    static State NewState(string name)
    {
        State state = ScriptableObject.CreateInstance<State>();
        state.name = name;
        return state;
    }

    public static void Main()
    {
        var (dog, frisbee, longPress) = BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A leading whole number is the frame count and commands begin after it; otherwise the
            // line runs one frame, so an empty line only advances time by 1/60 s.
            int frames = 1, first = 0;
            if (words.Length > 0 && int.TryParse(words[0], out int count))
            {
                frames = count;
                first = 1;
            }
            // Commands are applied again in each frame of the line, because keys and touches are
            // cleared at the end of every frame: "3 G" presses G in all three frames, while
            // acceleration and the dog's position stay as set. A count of 0 runs no frame but
            // still prints.
            for (int frame = 0; frame < frames; frame++)
            {
                for (int i = first; i < words.Length; i++)
                {
                    switch (words[i])
                    {
                        // Each ++i consumes an argument, so the loop resumes after the command's
                        // last number; a command short of its numbers throws
                        // IndexOutOfRangeException.
                        case "accel": Input.acceleration = new Vector3(Number(words[++i]), Number(words[++i]), Number(words[++i])); break;
                        case "dog": dog.transform.position = new Vector3(Number(words[++i]), Number(words[++i]), Number(words[++i])); break;
                        case "touch":
                            TouchPhase phase = Enum.Parse<TouchPhase>(words[++i]);
                            Input.touches = new[] { new Touch { phase = phase, position = new Vector2(Number(words[++i]), Number(words[++i])) } };
                            break;
                        // Any other word must be a KeyCode name, matched with case; others make
                        // Enum.Parse throw.
                        default: Input.PressKey(Enum.Parse<KeyCode>(words[i])); break;
                    }
                }
                Engine.Frame();
            }
            // Invariant formatting keeps a dot as the decimal point in every culture; vectors
            // print with two decimals.
            Console.WriteLine(FormattableString.Invariant($"t={Time.time:F2} state={dog.currentState.name} frisbee={frisbee.transform.position} flying={dog.isFrisbeeFlying} caught={dog.isFrisbeeCaught} follow={longPress.followTarget.position} longPress={dog.isLongPress} swipe={dog.isSwipeTriggered}"));
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
