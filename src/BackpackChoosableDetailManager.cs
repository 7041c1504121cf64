/*
 * Shows a choosable backpack item's name and details in two text fields. Awake and Reset clear
 * both fields, and a null item leaves the current text as it is.
 */
using UnityEngine;
using UnityEngine.UI;


public class BackpackChoosableDetailManager : MonoBehaviour
{
    
    [SerializeField]
    private Text title;
    [SerializeField]
    private Text details;

    public void Awake()
    {
        Reset();
    }

    public void Reset()
    {
        title.text = "";
        details.text = "";
    }

    public void ShowItem(BackpackItemChoosable item)
    {
        if (item!=null)
        {
            title.text = item.ItemName;
            details.text = item.ItemDetails;
        }        
    }
}
