using UnityEngine;

/// <summary>
/// Works the dog's Animator; the dog moves by the animations' root motion.
/// </summary>
public class BeagleMovementController : MonoBehaviour
{
    Animator _animator;
    StateController _stateController;

    int _curiosityBool = Animator.StringToHash("Curiosity");

    void Start()
    {
        _animator = GetComponent<Animator>();
        _stateController = GetComponent<StateController>();
    }

    public void ResetTriggers()
    {
        _animator.ResetTrigger(_stateController.urgentRunTrigger);
    }

    public void LoseCuriosity()
    {
        _animator.SetBool(_curiosityBool, false);
    }
}
