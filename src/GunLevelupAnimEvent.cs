/*
 * Gives animations two hooks: redrawing the upgrade page's level tab through Startup, and hiding
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunLevelupAnimEvent : MonoBehaviour
{
    void Start()
    {

    }

    public void RefreshGunData()
    {
        Startup.me.UpGradePage.UpLevelPage.Init();
    }

    public void HideAnim()
    {
        gameObject.SetActive(false);
    }
}
