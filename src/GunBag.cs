/*
 * Builds and shows the list of owned guns in two pages and the details of one chosen gun. Init
 * adds items for owned guns, refreshes the stone sockets of the currently selected gun and returns
 * to page 1. Items go to Page1 until it holds four, and any others go to Page2. DisplayGunDetail
 * reads level and star from Datapool.me and stat rows from StaticDataHelper.me. It then fills the
 * text fields and the equip button, and passes the gun id to UI_Equipment.CaluProperty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;

public class GunBag : MonoBehaviour
{
    #region Base Field

    public Transform Page1;
    public Transform Page2;

    public RectTransform Page1Icon;
    public RectTransform Page2Icon;
    public RectTransform CurrentPageIcon;

    /// <summary>
    /// Each GunItem created by CreateItem is added here. Nothing in the shown code removes entries.
    /// </summary>
    public List<GunItem> GunBagList = new List<GunItem>();
    /// <summary>
    /// Scratch list of the gun ids already on the two pages, rebuilt by GetAllItemId before new
    /// items are checked.
    /// </summary>
    private List<int> ItemID = new List<int>();
    //registgunname
    public gun gun;
    public GunLevelInfo leveldata;

    /// <summary>
    /// Socket images, each with an EquippedStone component and child objects named "Lock" and
    /// "UI_Plus". The socket helpers index 0 to 2, so at least three sockets are needed.
    /// </summary>
    public Image[] Stone;
    public Text GunLevelText;

    public Text GunProperty1;
    public Text GunProperty2;
    public Text GunProperty3;
    public Text GunProperty4;
    public Text GunProperty5;

    public Text GunName;

    public Button Btn_Equipped;

    #endregion Base Field

    private void OnEnable()
    {
    }

    public void Init()
    {
        CheckNoCreateGun();
        RefreshGunEquippedStone(Datapool.me.SelectGunId);
        BtnLastPage();
    }

    private void Start()
    {
    }

    public void BtnLastPage()
    {
        Page1.gameObject.SetActive(true);
        Page2.gameObject.SetActive(false);
        CurrentPageIcon.SetParent(Page1Icon);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
    }

    public void BtnNextPage()
    {
        //判断page2是否有孩子
        if (CheckPage2ChildCount() == true)
        {
            return;
        }

        Page1.gameObject.SetActive(false);
        Page2.gameObject.SetActive(true);
        CurrentPageIcon.SetParent(Page2Icon);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
    }

    public void DisplayGunDetail(int id)
    {
        // Star and level from the player data choose the level row, which supplies every stat
        // shown below.
        int star = Datapool.me.GetGunStar(id);
        int level = Datapool.me.GetGunLevel(id);
        this.gun = StaticDataHelper.me.GetGunInfo(id);
        GunName.text = Contant.GetStoneMatchGunType(id);
        leveldata = StaticDataHelper.me.GetGunLevelData(id, level, star);
        GunLevelText.text = level.ToString();

        GunProperty1.text = ((int)leveldata.Desc5Number).ToString();
        // The reload time is shown with one decimal, so 1.25 prints as "1.3" under the current
        // culture's rounding and separator.
        GunProperty2.text = leveldata.ReLoadTime.ToString("f1");
        GunProperty3.text = ((int)leveldata.Desc3Number).ToString();
        // The rate is truncated to tenths of a percent. For example, 0.1234 × 1000 = 123.4, cast
        // to 123, divided by 10 gives "12.3%".
        GunProperty4.text = ((int)(leveldata.DobbleAttackRate * 1000) / 10f).ToString() + "%";
        // The multiplier becomes a whole percent, so 1.5 shows "150%".
        GunProperty5.text = ((int)(leveldata.DobbleAttackNumber * 100)).ToString() + "%";

        // The gun already selected in Datapool shows language string 413 on a disabled button. Any
        // other gun shows string 412 on an enabled button.
        if (id == Datapool.me.SelectGunId)
        {
            this.Btn_Equipped.GetComponentInChildren<Text>().text = GUtil.GetLanguageString(413);
            Btn_Equipped.interactable = false;
        }
        else
        {
            this.Btn_Equipped.GetComponentInChildren<Text>().text = GUtil.GetLanguageString(412);
            Btn_Equipped.interactable = true;
        }

        //枪械信息
        Startup.me.UI_Equipment.CaluProperty(id, "", false);
    }

    #region 显示装备信息

    /// <summary>
    /// 枪械一般只刷新石头，hand，
    /// </summary>
    /// <param name="gunId"></param>
    public void RefreshGunEquippedStone(int gunId)
    {
        // The lock and plus icons are set from the star count before each socket is filled.
        InitStoneCell(gunId);
        for (int i = 0; i < this.Stone.Length; i++)
        {
            // The stone is looked up again for each use, with socket numbers starting at 1 (i +
            // 1).
            if (Datapool.me.GetGunEquipStoneInfo(gunId, i + 1) != null)
            {
                if (Datapool.me.GetPackageItemEquip(E_PackageType.stone, Datapool.me.GetGunEquipStoneInfo(gunId, i + 1).index) == true)
                {
                    // A stone record whose package item is flagged as equipped gets its cell icon
                    // loaded, and EquippedStone.Init turns the socket on.
                    Sprite spStone = Resources.Load<Sprite>(Datapool.me.GetGunEquipStoneInfo(gunId, i + 1).store.CellIncoPath);
                    Stone[i].GetComponent<EquippedStone>().Init(Datapool.me.GetGunEquipStoneInfo(gunId, i + 1), spStone);   //激活图片和赋值
                }
                else
                {
                    // A stone that is recorded but not flagged as equipped clears the socket's own
                    // Image and hides the whole socket object.
                    this.Stone[i].sprite = null;
                    this.Stone[i].GetComponent<EquippedStone>().info = null;
                    this.Stone[i].gameObject.SetActive(false);
                }
            }
            else
            {
                // An empty socket stays visible, with only its inner stone image cleared and
                // hidden, so its lock or plus icon still shows.
                this.Stone[i].GetComponent<EquippedStone>().stoneImg.sprite = null;
                this.Stone[i].GetComponent<EquippedStone>().info = null;
                this.Stone[i].GetComponent<EquippedStone>().stoneImg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 石头格子的状态  是否加好 是否锁着
    /// </summary>
    /// <param name="gunId"></param>
    private void InitStoneCell(int gunId)
    {
        // More stars open more sockets. Star 1 locks all three sockets. Stars 2 and 3 open the
        // first one and the first two with a plus icon. Stars 4 and 5 open all three. Any other
        // star value leaves the icons unchanged.
        switch (Datapool.me.GetGunStar(gunId))
        {
            case 1:
                SetEquStoneCellLockIconState(true, true, true);      //为了显示六芒星
                SetEquStoneCellPlucIcoState(false, false, false);
                break;

            case 2:
                SetEquStoneCellLockIconState(false, true, true);
                SetEquStoneCellPlucIcoState(true, false, false);
                break;

            case 3:
                SetEquStoneCellLockIconState(false, false, true);
                SetEquStoneCellPlucIcoState(true, true, false);
                break;

            case 4:
                SetEquStoneCellLockIconState(false, false, false);
                SetEquStoneCellPlucIcoState(true, true, true);
                break;

            case 5:
                SetEquStoneCellLockIconState(false, false, false);
                SetEquStoneCellPlucIcoState(true, true, true);
                break;
        }
    }

    /// <summary>
    /// 石头格子锁状态
    /// </summary>
    /// <param name="lock1"></param>
    /// <param name="lock2"></param>
    /// <param name="lock3"></param>
    private void SetEquStoneCellLockIconState(bool lock1, bool lock2, bool lock3)
    {
        Stone[0].transform.Find("Lock").gameObject.SetActive(lock1);
        Stone[1].transform.Find("Lock").gameObject.SetActive(lock2);
        Stone[2].transform.Find("Lock").gameObject.SetActive(lock3);
    }

    /// <summary>
    /// 石头格子加号状态
    /// </summary>
    /// <param name="plus1"></param>
    /// <param name="plus2"></param>
    /// <param name="plus3"></param>
    public void SetEquStoneCellPlucIcoState(bool plus1, bool plus2, bool plus3)
    {
        Stone[0].transform.Find("UI_Plus").gameObject.SetActive(plus1);
        Stone[1].transform.Find("UI_Plus").gameObject.SetActive(plus2);
        Stone[2].transform.Find("UI_Plus").gameObject.SetActive(plus3);
    }

    #endregion 显示装备信息

    #region 创建枪列表

    /// <summary>
    /// 判断page2的孩子数
    /// </summary>
    /// <returns></returns>
    private bool CheckPage2ChildCount()
    {
        // Returns false when Page2 has items and true when it is empty. BtnNextPage relies on this
        // reading.
        if (Page2.childCount > 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void CheckNoCreateGun()
    {
        // Both pages empty means the list has never been built, so every owned gun is created.
        if (Page1.childCount == 0 && Page2.childCount == 0)
        {
            //第一次创建列表
            InitGunList();
        }
        else
        {
            // Later calls add only owned guns whose id is not already on a page. Existing items
            // are never removed or reordered.
            GetAllItemId();     //获取到已经加载的gunItem的id

            // Gun ids run from 1 to Contant.gunNumber inclusive.
            for (int i = 1; i <= Contant.gunNumber; i++)
            {
                if (Datapool.me.GetGunHave(i) == true &&  //已经拥有该枪械
                    ItemID.Contains(i) == false)   //gunItem列表里没有该id
                {
                    CreateItem(i);  //创建一个gunitem 
                }
            }
        }
    }

    public void InitGunList()
    {
        for (int i = 1; i <= Contant.gunNumber; i++)
        {
            if (Datapool.me.GetGunHave(i) == true)
            {
                CreateItem(i);
            }
        }
    }

    public void CreateItem(int GunId)
    {
        GameObject go = GUtil.InstancePrefab("ui/Item");

        Transform tran;

        // The first four items go to Page1 and the rest to Page2. For example, six owned guns give
        // four on Page1 and two on Page2.
        if (Page1.childCount < 4)
        {
            tran = Page1;
        }
        else
        {
            tran = Page2;
        }

        go.transform.parent = tran;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        // The world position is set to zero after reparenting. The page's layout, if any, places
        // the item.
        go.transform.position = Vector3.zero;
        GunItem item = go.GetComponent<GunItem>();
        GunBagList.Add(item);
        item.id = GunId;
    }

    /// <summary>
    /// Every item is refreshed, Page1 children first and then Page2, in sibling order.
    /// </summary>
    public void RefreshItem(int id)
    {
        //先找出所有子物体的GunItem编号，按顺序存储
        List<GunItem> itemParentList = new List<GunItem>();

        for (int i = 0; i < Page1.childCount; i++)
        {
            itemParentList.Add(Page1.GetChild(i).GetComponent<GunItem>());
        }

        for (int i = 0; i < Page2.childCount; i++)
        {
            itemParentList.Add(Page2.GetChild(i).GetComponent<GunItem>());
        }

        for (int i = 0; i < itemParentList.Count; i++)
        {
            itemParentList[i].Refush();
        }
    }

    private void GetAllItemId()
    {
        ItemID.Clear();

        for (int i = 0; i < Page1.childCount; i++)
        {
            ItemID.Add(Page1.GetChild(i).GetComponent<GunItem>().id);
        }

        for (int i = 0; i < Page2.childCount; i++)
        {
            ItemID.Add(Page2.GetChild(i).GetComponent<GunItem>().id);
        }
    }

    #endregion 创建枪列表
}
