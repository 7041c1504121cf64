/*
 * Lets scene objects ask SceneManager for a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneLoadScript : MonoBehaviour
{
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
