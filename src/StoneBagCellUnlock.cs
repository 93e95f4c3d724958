using UnityEngine;

public class StoneBagCellUnlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
    /// <summary>
    /// 解锁玉石 格子
    /// </summary>
    public void OnClick()
    {
        // Bound to locked bag cells; the dialog checks currency on its own enable.
        Startup.me.UpGradePage.SetJewelPage.UnLockStoneCellDialog.SetActive(true);
        return;
    }

}
