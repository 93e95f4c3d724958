/*
 * A click on the equipped gun switches the equipment screen to the gun detail page, hides the
 * other two pages and runs the screen's gun-tab handler.
 */
using UnityEngine;

public class EquippedGun : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	public void OnClick()
    {
        Startup.me.UI_Equipment.ShowTwoSelectFrame();
        Startup.me.UI_Equipment.EquimentDetailPage.SetActive(false);
        Startup.me.UI_Equipment.PartDetailPage.SetActive(false);
        Startup.me.UI_Equipment.GunDetailPage.SetActive(true);
        Startup.me.UI_Equipment.BtnGunTag();
    }
}
