using UnityEngine;

public class FadeEffect : MonoBehaviour
{
    Animator _anim;
    // Start is called before the first frame update
    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// _anim is assigned in Start, so this must not be called before Start has run.
    /// </summary>
    public void _startAnim() 
    {
        _anim.SetTrigger("_fade");
    }
}
