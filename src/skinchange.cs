using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies the material at PlayerPrefs "skin". That index must lie within _skins.
/// </summary>
public class skinchange : MonoBehaviour
{
    [SerializeField] private List<Material> _skins;//List of materials (skins)
    [SerializeField] MeshRenderer _mesh;//The mesh renderer of the object in question
    [SerializeField] SpriteRenderer _sprite;//The sprite renderer of the object in question
    [SerializeField] ParticleSystemRenderer _particles;//the particles renderers of the object in question
    [SerializeField] private Text _text;//the text of the item in question

    void Start()
    {
        if (_sprite != null)
        {
            _sprite.material = _skins[PlayerPrefs.GetInt("skin")];//Setting the sprite from the player prefs "skin" if it has a sprite renderer
        }
        // This replaces the inspector value with the component on this object, which may be
        // absent.
        _particles = GetComponent<ParticleSystemRenderer>();
        if (_particles != null)
        {
            _particles.material = _skins[PlayerPrefs.GetInt("skin")];//Setting the particles from the player prefs "skin" if it has a particle renderer
        }
    }

    /// <summary>
    /// The text and mesh are refreshed every frame, so they follow a skin change made while this
    /// object is active.
    /// </summary>
    void Update()
    {
        if (_text != null)//if there is text, set the color to the player prefs of "skin"
        {
            _text.color = _skins[PlayerPrefs.GetInt("skin")].color;
        }
        if (_mesh != null)//sets the color of the mesh to the current skin
        {
            _mesh.material = _skins[PlayerPrefs.GetInt("skin")];
        }
    }
}
