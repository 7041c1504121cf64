using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no members, so attaching it to an object changes nothing.
/// </summary>
public class SelectionController : MonoBehaviour
{
}
