using UnityEngine;

/// <summary>
/// Hides this object once the flag "p" + _id equals 1. Only ids 2 to 9 are handled; any other id
/// never hides it.
/// </summary>
public class skincheck : MonoBehaviour
{
    [SerializeField] int _id;
    /// <summary>
    /// This is checked every frame, so the object vanishes as soon as the flag is set. Once
    /// inactive, Update stops and it stays hidden for the rest of the scene.
    /// </summary>
    void Update()
    {
        switch (_id)
        {
            case 2://turns off the object in question if the player has the skin id thats 2
                if (PlayerPrefs.GetInt("p2") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 3://turns off the object in question if the player has the skin id thats 3
                if (PlayerPrefs.GetInt("p3") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 4://turns off the object in question if the player has the skin id thats 4
                if (PlayerPrefs.GetInt("p4") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 5://turns off the object in question if the player has the skin id thats 5
                if (PlayerPrefs.GetInt("p5") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 6://turns off the object in question if the player has the skin id thats 6
                if (PlayerPrefs.GetInt("p6") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 7://turns off the object in question if the player has the skin id thats 7
                if (PlayerPrefs.GetInt("p7") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 8://turns off the object in question if the player has the skin id thats 8
                if (PlayerPrefs.GetInt("p8") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 9://turns off the object in question if the player has the skin id thats 9
                if (PlayerPrefs.GetInt("p9") == 1)
                {
                    gameObject.SetActive(false);
                }
                break;
        }
        
    }
}
