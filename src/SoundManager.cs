using UnityEngine;

// Requires an audiosource attached to work as expected.
[RequireComponent(typeof(AudioSource))]
[ExecuteInEditMode]
public class SoundManager : MonoBehaviour
{
    [SerializeField] SoundList[] soundList;
    private static SoundManager instance;
    private AudioSource audioSource;
    /// <summary>
    /// The last SoundManager to wake owns the static instance. PlaySound before any Awake fails on
    /// null.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }
    // Starts playing a sound from the sound enum. Can be used and called anywhere in code.
    // I.E. soundManager.PlaySound(SoundType.jump, 0.8f);
    // To use, simply call SoundManager.PlaySound(sound,volume);
    // If a sound fails to be found, please add it to the inspector list.
    public static void PlaySound(SoundType sound, float volume = 0.15f)
    {
        // The SoundType value indexes soundList, so the inspector order must match the enum. Each
        // entry needs at least one clip, because the integer Random.Range excludes its maximum.
        AudioClip[] clips = instance.soundList[(int)sound].Sounds;
        AudioClip randomClip = clips[Random.Range(0, clips.Length)];
        instance.audioSource.PlayOneShot(randomClip, volume);
    }
}
//A struct is kind of like a class that makes it easy to store related data.
//As you can see, its simple and has the exact same syntax as a class.
[System.Serializable]
public struct SoundList
{
    [SerializeField] public string name;
    [SerializeField] AudioClip[] sounds;
    public AudioClip[] Sounds
    {
        get
        {
            return sounds;
        }
    }

}
