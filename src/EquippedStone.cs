/*
 * Shows one stone socket on a gun and its press-and-hold preview. Init fills the socket from a
 * PackageItemData and sprite, hides the lock and plus icons, and sets the star display.
 * OnPointDown fills the shared Startup.me.DropStoneDetail panel with this socket's stone.
 * OnPointUp hides that panel again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EquippedStone : MonoBehaviour
{
    //枪上面的石头图片
    public PackageItemData info;
    

    //五星
    public GameObject Star5;

    //Star
    public Image Star;

    //加号
    public GameObject UI_Plus;

    //锁
    public GameObject Lock;

    //石头的图片
    public Image stoneImg;

	// Use this for initialization
	void Start ()
    {
		
	}

    public void OnPointDown()
    {
        if (this.info != null)
        {
            // Nothing is shown for an empty socket, but OnPointUp still hides the panel.
            Startup.me.DropStoneDetail.Init(info);    //显示
            // The panel is first parented to StoneDetailPage and centred there to take that
            // position. Assigning transform.parent keeps the world position, so it then moves
            // under DialogNode without moving on screen.
            Startup.me.DropStoneDetail.transform.SetParent(Startup.me.UI_Equipment.StoneDetailPage.transform);
            Startup.me.DropStoneDetail.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
            Startup.me.DropStoneDetail.transform.parent = Startup.me.DialogNode;
            if (GUtil.IsIpad())
            {
                // On iPad the panel is shrunk to 0.71 while held. OnPointUp sets the scale back to
                // 1.
                Startup.me.DropStoneDetail.transform.localScale = new Vector3(0.71f, 0.71f, 0.71f);
            }
        }
    }

    public void OnPointUp()
    {
        Startup.me.DropStoneDetail.gameObject.SetActive(false);
        if (GUtil.IsIpad())
        {
            Startup.me.DropStoneDetail.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void Init(PackageItemData PackageItemData, Sprite sprite)
    {
        Star5.SetActive(false);
        Star.gameObject.SetActive(true);

        this.info = PackageItemData;
        stoneImg.sprite = sprite;      //赋值图片
        Lock.SetActive(false);
        UI_Plus.SetActive(false);
        stoneImg.gameObject.SetActive(true);    //激活石头图片
        // Stars 1 to 4 fill the Star image in quarter steps (2 gives 0.5). Star 5 swaps in Star5.
        switch (PackageItemData.store.Star)
        {
            case 1:
                Star.fillAmount = 0.25f;
                break;

            case 2:
                Star.fillAmount = 0.5f;
                break;

            case 3:
                Star.fillAmount = 0.75f;
                break;

            case 4:
                Star.fillAmount = 1f;
                break;

            case 5:
                Star.gameObject.SetActive(false);
                Star5.SetActive(true);
                break;
        }
    }
}
