using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// A door of the room: a click moves the player to the room that RoomManager.NextRoom names.
/// </summary>
public class SelectionController : MonoBehaviour
{
    // the door's choice, 0:genesis 1:pre 2:battle 3:claim
    [SerializeField]
    private int selection;

    [SerializeField]
    private UIManager uiManager;

    /// <summary>
    /// Does nothing while a panel is open; a move that isn't allowed leaves the room as it is.
    /// </summary>
    public void OnDoorClicked()
    {
        if (uiManager.DisablePlayerControl()) return;
        string nextRoom = RoomManager.Instance.NextRoom(selection);
        if (nextRoom != "Error")
        {
            SceneManager.LoadScene(nextRoom);
        }
    }
}
