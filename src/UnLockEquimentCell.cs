using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A click opens the screen's equipment unlock dialog.
/// </summary>
public class UnLockEquimentCell : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    public void OnClick()
    {
        Startup.me.UI_Equipment.UnLockEquimentDialog.SetActive(true);
    }
}
