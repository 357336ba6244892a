/*
 * Switches to the Splash scene when LoadSpashScreen is called.
 */
using UnityEngine;

public class IntroLoading : MonoBehaviour
{
    public void LoadSpashScreen()
    {
        Application.LoadLevel("Splash");
    }
}
