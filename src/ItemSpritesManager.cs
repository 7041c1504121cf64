using UnityEngine;

/// <summary>
/// Singleton holding the sprite of each equipment. A second instance destroys its own GameObject in
/// Awake, so the first one created stays the instance.
/// </summary>
public class ItemSpritesManager : MonoBehaviour
{
    private static ItemSpritesManager _instance;
    public static ItemSpritesManager Instance { get { return _instance; } }

    // the sprites of the equipments, indexed by equipment id
    [SerializeField]
    private Sprite[] sprites;

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
    }

    public Sprite GetSpriteById(int id)
    {
        return sprites[id];
    }
}
