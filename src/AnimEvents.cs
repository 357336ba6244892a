/*
 * Loads the scene named in GlobalVariables.sceneToLoad one second after LoadScene is called.
 */
using UnityEngine;

public class AnimEvents : MonoBehaviour
{
    public void LoadScene()
    {
        Invoke("LoadSceneMethod", 1f);
    }

    private void LoadSceneMethod()
    {
        Application.LoadLevel(GlobalVariables.sceneToLoad);
    }
}
