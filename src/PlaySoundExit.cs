using UnityEngine;
// Play a sound when exiting a animation state.
public class PlaySoundExit : StateMachineBehaviour
{
    [SerializeField] SoundType sound;
    [SerializeField] [Range(0, 1)] private float volume = 1f;
    /// <summary>
    /// Plays on every exit from the state. The volume is in the 0 to 1 range and scales the clip.
    /// </summary>
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SoundManager.PlaySound(sound,volume);
    }
}
