using UnityEngine;
// Play a sound when entering a animation state.
public class PlaySoundEnter : StateMachineBehaviour
{
    [SerializeField] SoundType sound;
    [SerializeField] [Range(0,1)] private float volume = 1f;
    /// <summary>
    /// Plays on every entry into the state. The volume is in the 0 to 1 range and scales the clip.
    /// </summary>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SoundManager.PlaySound(sound,volume);
    }
}
