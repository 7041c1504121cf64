/*
 * Builds the backpack panel from PlayerData's equipment list, creating one item object per owned
 * copy under the content panel. Each item's selection is sent on to the details panel. RefetchList
 * destroys the current objects and builds the list again, and ClaimAnEquipment calls it after each
 * claim. Show and Hide switch the panel's active state and the IsOpened flag that other code reads
 * to block input.
 */
using System.Collections.Generic;
using UnityEngine;


public class BackpackManager : MonoBehaviour
{
    // the prefab of item in the backpack UI
    [SerializeField]
    private BackpackItem itemPrefab;

    // the content panel containg items
    [SerializeField]
    private RectTransform contentPanel;

    // the item detail manager
    [SerializeField]
    private BackpackDetailsManager backpackDetailsManager;

    // the item list
    private List<BackpackItem> itemList=new List<BackpackItem>();

    private bool isOpened=false;

    public bool IsOpened { get { return isOpened; } }

    public void Awake()
    {
        backpackDetailsManager.Reset();
    }

    public void InitializeList()
    {
        itemList.Clear();

        
        foreach (var eq in PlayerData.Instance.EquipmentList)
        {
            if (eq!=null)
            {
                if (eq.ownCounts > 0)
                {
                    // An equipment with ownCounts 3 yields three separate objects, each showing
                    // the same id, name and description.
                    for (int i = 0; i < eq.ownCounts; i++)
                    {
                        BackpackItem itemObj = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
                        itemObj.SetInfo(eq.id, eq.name, eq.description);
                        itemObj.transform.SetParent(contentPanel, false);

                        itemList.Add(itemObj);

                        // Subscribing ShowDetails sends a selection of this object on to the
                        // details panel.
                        itemObj.OnSelectedToShowDetails += ShowDetails;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The claim is made in PlayerData first and the list is rebuilt afterwards, so the returned
    /// equipment already appears in the panel.
    /// </summary>
    public Equipments.Equipment ClaimAnEquipment()
    {
        Equipments.Equipment eq=PlayerData.Instance.ClaimAnEquipment();
        RefetchList();
        return eq;
    }

    public void RefetchList()
    {
        foreach (var itemObj in itemList)
        {
            // Destroying the old objects before rebuilding keeps the panel from holding both the
            // old and the new copies.
            Destroy(itemObj.gameObject);
        }

        itemList.Clear();

        
        foreach (var eq in PlayerData.Instance.EquipmentList)
        {
            if (eq!=null)
            {
                if (eq.ownCounts > 0)
                {
                    for (int i = 0; i < eq.ownCounts; i++)
                    {
                        BackpackItem itemObj = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
                        itemObj.SetInfo(eq.id, eq.name, eq.description);
                        itemObj.transform.SetParent(contentPanel, false);

                        itemList.Add(itemObj);

                        itemObj.OnSelectedToShowDetails += ShowDetails;
                    }
                }
            }
        }
    }

    public void ShowDetails(BackpackItem item)
    {
        backpackDetailsManager.ShowItem(item);
    }

    public void Show()
    {
        isOpened = true;
        gameObject.SetActive(true);
        // Clearing the details each time the panel opens keeps text from an earlier selection off
        // it.
        backpackDetailsManager.Reset();
      
    }

    public void Hide()
    {
        isOpened = false;
        gameObject.SetActive(false);
    }
}
