using UnityEngine.EventSystems;


/// <summary>
/// One slot of the choose-equipment panel; it raises an event when highlighted and when clicked.
/// </summary>
public class BackpackItemChoosable : BackpackItem
{
    public event System.Action<BackpackItemChoosable> OnHighlightedToShowDetails;
    public event System.Action<BackpackItemChoosable> OnClicked;

    /// <summary>
    /// Meant to be wired to an EventSystem event. It does nothing if nobody subscribed.
    /// </summary>
    public void OnItemHighlighted(BaseEventData data)
    {
        if (OnHighlightedToShowDetails != null)
        {
            OnHighlightedToShowDetails(this);
        }
    }

    /// <summary>
    /// Meant to be wired to an EventSystem event. It does nothing if nobody subscribed.
    /// </summary>
    public void OnItemClicked(BaseEventData data)
    {
        if (OnClicked != null)
        {
            OnClicked(this);
        }
    }
}
