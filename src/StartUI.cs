using UnityEngine;

/// <summary>
/// The title screen (with the ZalreLixLogo animation). Startup.InitGame starts it once loading is
/// done, over the main page; its start button hides it and enters the game through
/// Startup.EnterGame.
/// </summary>
public class StartUI : MonoBehaviour
{
    public void Begin()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The start button.
    /// </summary>
    public void StartGame()
    {
        gameObject.SetActive(false);
        Startup.me.EnterGame();
    }
}
