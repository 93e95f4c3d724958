/*
 * Provides two hooks: one reloads the jewel page's equipped stone cells, the other deactivates
 * this object.
 */
using UnityEngine;

public class PutOnStoneAnimEvent : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}

    public void ShowEquippedStone()
    {
        Startup.me.UpGradePage.SetJewelPage.LoadStoneEquipped();
    }

    public void HideAnim()
    {
        gameObject.SetActive(false);
    }
}
