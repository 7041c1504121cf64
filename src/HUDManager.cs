using UnityEngine;
using UnityEngine.UI;


public class HUDManager : MonoBehaviour
{
    // the object to show tower count
    [SerializeField]
    private Text towerCount;

    // the object to indicate is going back
    [SerializeField]
    private Text direction;

    /// <summary>
    /// Reads RoomManager once, so later direction changes show only through ChangeDirection.
    /// </summary>
    private void Start()
    {
        // show tower count
        towerCount.text = $"ROOTS: {RoomManager.Instance.CurrentTower}";

        // show the direction
        if (RoomManager.Instance.GoingBack)
        {
            direction.text = $"RETURN & FIGHT !";
        }
        else
        {
            direction.text = $"GO UP & EXPLORE !";
        }
    }

    /// <summary>
    /// Only switches to the return text. The climbing text comes back only when Start runs again.
    /// </summary>
    public void ChangeDirection()
    {
        direction.text = $"RETURN & FIGHT !";
    }

    private void Update()
    {
    }
}
