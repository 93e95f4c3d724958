using UnityEngine;

/// <summary>
/// The title screen (with the ZalreLixLogo animation). Startup.InitGame starts it once loading is
/// done, over the main page.
/// </summary>
public class StartUI : MonoBehaviour
{
    public void Begin()
    {
        gameObject.SetActive(true);
    }
}
