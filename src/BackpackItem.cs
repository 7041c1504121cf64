/*
 * One entry in the backpack list. It holds an equipment's id, name and details, and raises an
 * event carrying itself when the UI event system reports it selected.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;


public class BackpackItem : MonoBehaviour
{
    [SerializeField]
    private int id;
    [SerializeField]
    private string itemName;
    [SerializeField]
    private string itemDetails;

    [SerializeField]
    private Image image;

    public int Id { get { return id; } }
    public string ItemName { get { return itemName; } }
    public string ItemDetails { get { return itemDetails; } }

    public event System.Action<BackpackItem> OnSelectedToShowDetails;


    public void SetInfo(int _id, string _name, string _details)
    {
        id = _id;
        itemName = _name;
        itemDetails = _details;
        // The sprite is looked up by id through the ItemSpritesManager singleton, so that instance
        // must exist before SetInfo is called.
        image.sprite = ItemSpritesManager.Instance.GetSpriteById(_id);
    }

    public void OnItemSelected(BaseEventData data)
    {
        // With no subscriber the selection is simply dropped.
        if (OnSelectedToShowDetails != null)
        {
            OnSelectedToShowDetails(this);
        }
    }
    

}
