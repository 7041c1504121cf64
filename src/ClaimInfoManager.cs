/*
 * Popup that presents an equipment just claimed: its name, description and a sprite looked up by
 * id. It is shown or hidden along with an IsOpened flag that other code reads to block input.
 * ShowEquipment ignores null and keeps the last contents, and Show does not clear them.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClaimInfoManager : MonoBehaviour
{
    [SerializeField]
    private Image image;

    [SerializeField]
    private int id;
    
    [SerializeField]
    private Text title;
    [SerializeField]
    private Text details;

    private bool isOpened=false;

    public bool IsOpened { get { return isOpened; } }

    public void Awake()
    {
    }

    public void Reset()
    {
        title.text = "";
        details.text = "";
    }

    public void ShowEquipment(Equipments.Equipment item)
    {
        if (item != null)
        {
            id = item.id;
            title.text = item.name;
            details.text = item.description;
            // The sprite comes from the ItemSpritesManager singleton using the equipment's id.
            image.sprite = ItemSpritesManager.Instance.GetSpriteById(item.id);
        }
    }

    public void Show()
    {
        isOpened = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        isOpened = false;
        gameObject.SetActive(false);
    }
}
