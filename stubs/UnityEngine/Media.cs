// Stand-in for the Unity engine: renderers, sound, animation and the camera. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Mesh : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class AudioSource : Behaviour
    {
        private readonly List<(AudioClip clip, float volume)> _played = new List<(AudioClip, float)>();

        // Host side: the clips played, in order, with their volumes.
        public IReadOnlyList<(AudioClip clip, float volume)> Played
        {
            get { return _played; }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // Only records the clip and volume scale in Played, unlike Unity, which plays the clip
            // through the source.
            _played.Add((clip, volumeScale));
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        [SerializeField] private float _clipLength;
        [SerializeField] private Vector3 _clipEndScale;
        [SerializeField] private List<StateMachineBehaviour> _states = new List<StateMachineBehaviour>();
        private float _clipTime;
        private readonly List<string> _triggers = new List<string>();

        // Host side: the names of the triggers set, in order.
        public IReadOnlyList<string> Triggers
        {
            get { return _triggers; }
        }

        public void SetTrigger(string name)
        {
            _triggers.Add(name);
        }

        /// <summary>
        /// Does nothing in this stub; in Unity, StopPlayback ends the animator's playback mode.
        /// </summary>
        public void StopPlayback()
        {
        }

        // Host side: one clip that, after length seconds of scaled time, leaves the object at endScale.
        public void SetClip(float length, Vector3 endScale)
        {
            _clipLength = length;
            _clipEndScale = endScale;
        }

        // Host side: a state behaviour of the animator's state, told when the state is entered or left.
        public void AddState(StateMachineBehaviour state)
        {
            _states.Add(state);
        }

        public void EnterState()
        {
            _states.ForEach(s => s.OnStateEnter(this, new AnimatorStateInfo(), 0));
        }

        public void ExitState()
        {
            _states.ForEach(s => s.OnStateExit(this, new AnimatorStateInfo(), 0));
        }

        internal void Advance()
        {
            if (_clipLength <= 0 || _clipTime >= _clipLength)
            {
                return;
            }
            _clipTime += Time.deltaTime;
            if (_clipTime >= _clipLength - 0.0001f)
            {
                transform.localScale = _clipEndScale;
                _clipTime = _clipLength;
            }
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 1920 by 1080 in this stub, unlike Unity, which reports the current window
            // or display size.
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Treats the camera as orthographic and unrotated, unlike Unity, which also applies the
        /// camera's rotation and, for a perspective camera, its projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (point.x - Screen.width / 2f) * unitsPerPixel, p.y + (point.y - Screen.height / 2f) * unitsPerPixel, p.z + point.z);
        }
    }
}
