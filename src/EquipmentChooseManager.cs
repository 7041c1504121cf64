/*
 * Lets the player split owned equipment into unselected and selected panels before a battle. The
 * number selected is checked against RoomManager's current limit. Each click changes the selection
 * in PlayerData by id and then rebuilds both panels from PlayerData. The battle button is enabled
 * only while the selected count is within the limit. StartBattle hides the panel, tells
 * RoomManager a battle begins and loads the Battle scene.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class EquipmentChooseManager : MonoBehaviour
{
    // the prefab of item in the backpack UI
    [SerializeField]
    private BackpackItemChoosable itemPrefab;

    // the content panel containg items
    [SerializeField]
    private RectTransform contentPanel;

    // the content panel containg selected items
    [SerializeField]
    private RectTransform selectedContentPanel;

    [SerializeField]
    private Text selectedNumberText;
    [SerializeField]
    private Button battleButton;

    public SceneLoadScript sceneLoadScript;

    // the item detail manager
    [SerializeField]
    private BackpackChoosableDetailManager backpackChoosableDetailManager;

    // the enemy selection
    [SerializeField]
    private EnemySelectionManager enemySelectionManager;

    // the item list
    private List<BackpackItemChoosable> itemList=new List<BackpackItemChoosable>();

    // the selected item list
    List<BackpackItemChoosable> selectedList = new List<BackpackItemChoosable>();

    private bool isOpened=false;

    public bool IsOpened { get { return isOpened; } }

    /// <summary>
    /// The details panel is cleared and the enemy list built before the equipment panels are
    /// filled.
    /// </summary>
    public void Awake()
    {
        backpackChoosableDetailManager.Reset();
        enemySelectionManager.InitializeList();
        InitializeList();
    }

    public void InitializeList()
    {
        itemList.Clear();
        selectedList.Clear();

        RefetchList();
    }

    /// <summary>
    /// Both panels are rebuilt from scratch instead of moving objects, so one call reflects any
    /// change in PlayerData. References to items taken before the call no longer point to live
    /// objects.
    /// </summary>
    public void RefetchList()
    {
        foreach (var itemObj in itemList)
        {
            Destroy(itemObj.gameObject);
        }
        itemList.Clear();
        foreach (var itemObj in selectedList)
        {
            Destroy(itemObj.gameObject);
        }
        selectedList.Clear();


        foreach (var eq in PlayerData.Instance.EquipmentList)
        {
            if (eq!=null)
            {
                if (eq.ownCounts > 0)
                {
                    // Unselected copies number ownCounts minus counts. For example, ownCounts 4
                    // with counts 1 gives three here and one in the selected panel below. An
                    // equipment with ownCounts 0 is skipped whatever its counts.
                    for (int i = 0; i < eq.ownCounts - eq.counts; i++)
                    {
                        BackpackItemChoosable itemObj = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
                        itemObj.SetInfo(eq.id, eq.name, eq.description);
                        itemObj.transform.SetParent(contentPanel, false);

                        itemList.Add(itemObj);

                        itemObj.OnHighlightedToShowDetails += ShowDetails;
                        // A click on an unselected copy selects it, while copies in the selected
                        // panel are wired to deselect instead.
                        itemObj.OnClicked += SelectItem;
                    }
                    for (int i = 0; i < eq.counts; i++)
                    {
                        BackpackItemChoosable itemObj = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
                        itemObj.SetInfo(eq.id, eq.name, eq.description);
                        itemObj.transform.SetParent(selectedContentPanel, false);

                        selectedList.Add(itemObj);

                        itemObj.OnHighlightedToShowDetails += ShowDetails;
                        itemObj.OnClicked += DeselectItem;
                    }
                }
            }
        }

        // Shows selected/limit. For example, 11/10 turns red and disables the battle button, while
        // 10/10 is still allowed.
        selectedNumberText.text=$"{selectedList.Count}/{RoomManager.Instance.CurrentEquipLimit}";
        if (selectedList.Count <= RoomManager.Instance.CurrentEquipLimit)
        {
            // can battle
            selectedNumberText.color = Color.white;
            battleButton.interactable = true;
        }
        else    // can't battle
        {
            selectedNumberText.color = Color.red;
            battleButton.interactable = false;
        }
    }

    public void ShowDetails(BackpackItemChoosable item)
    {
        backpackChoosableDetailManager.ShowItem(item);
    }

    public void SelectItem(BackpackItemChoosable item)
    {
        // PlayerData is changed by id, so which copy was clicked does not matter. The rebuild then
        // destroys the clicked object along with the rest.
        PlayerData.Instance.Select(item.Id);
        RefetchList();
    }

    public void DeselectItem(BackpackItemChoosable item)
    {
        PlayerData.Instance.Deselect(item.Id);
        RefetchList();
    }

    public void StartBattle()
    {
        // go to battle level
        Hide();
        RoomManager.Instance.StartBattle();
        sceneLoadScript.LoadScene("Battle");
    }

    public void Show()
    {
        isOpened = true;
        gameObject.SetActive(true);
        // Clearing the details on each opening keeps text from an earlier highlight off the panel.
        backpackChoosableDetailManager.Reset();
    }

    public void Hide()
    {
        isOpened = false;
        gameObject.SetActive(false);
    }
}
