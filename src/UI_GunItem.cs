/*
 * Shows one gun cell in the gun list. Init reads the gun's static record and activates the
 * background, level frame and name that match its 1-based Color. It also subscribes ShowColorNone
 * to Datapool's part-count event and then calls Refush. Refush reads the saved level and star,
 * loads the level sprite, sets the star fill and shows badges when an upgrade or star-up is
 * affordable. It also switches between the owned and not-owned look and marks the equipped gun.
 * Click opens the upgrade page for owned guns and the compose panel otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
public class UI_GunItem : MonoBehaviour
{

    public int id;
    public GameObject[] bglist;
    public GameObject[] NameList;
    public gun gun;
    public Text levelNumber;
    public GunLevelInfo leveldata;

    public GameObject up;
    public GameObject[] NoneList;
    public GameObject[] levelIcons;

    public Image Star;
    public GameObject Star5;

    public Image GunImg;

    /// <summary>
    /// Overwritten by each Refush with the saved level.
    /// </summary>
    private int level = 1;

    public GameObject EquiIcon;

    public GameObject CanAddStarIcon;

    public void HideAllNone()
    {
        for (int i = 0; i < NoneList.Length; i++)
        {
            NoneList[i].SetActive(false);
        }
    }

    public void ShowColorNone()
    {
        // Owned guns never show the overlay, so part-count events do nothing for them.
        if (Datapool.me.GetGunHave(id) == true)
            return;
        for (int i = 0; i < NoneList.Length; i++)
        {
            if (gun.Color - 1 == i)
            {
                NoneList[i].SetActive(true);

                // When composing is possible, the overlay uses language string 771 and also shows
                // Startup's shared compose icon unless gunContent asks to hide it. Otherwise it
                // uses string 728.
                if (CheckComposePart() == true)
                {
                    NoneList[i].GetComponentInChildren<Text>().text = "<color=#52FD73FF>" + GUtil.GetLanguageString(771) + "</color>";

                    if (Startup.me.gunContent.isShouldHideIcon == false)
                        Startup.me.GunCanComposeIcon.SetActive(true);
                }
                else
                {
                    NoneList[i].GetComponentInChildren<Text>().text = "<color=#FBFAE8FF>" + GUtil.GetLanguageString(728) + "</color>";
                }
            }
        }
    }

    /// <summary>
    /// 检测是否可以合成
    /// </summary>
    public bool CheckComposePart()
    {
        // Each of the four parts must reach its required count in the part package, and Coin must
        // reach gun.Coin. The first check that falls short returns false.
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part1) < gun.Part1Number) return false;
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part2) < gun.Part2Number) return false;
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part3) < gun.Part3Number) return false;
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part4) < gun.Part4Number) return false;
        if (Datapool.me.Coin < gun.Coin) return false;

        return true;
    }
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 初始化所有基本UI内容
    /// </summary>
    public void Init()
    {
        // id must be set before Init, and gun must be loaded before Refush, which reads gun.ID and
        // gun.Color.
        gun = StaticDataHelper.me.GetGunInfo(id);

        for (int i = 0; i < bglist.Length; i++)// 初始化背景
        {
            if (gun.Color - 1 == i)
            {
                bglist[i].SetActive(true);
            }
            else
            {
                bglist[i].SetActive(false);
            }
        }
        for (int i = 0; i < levelIcons.Length; i++) // 初始化等级背景框
        {
            if (gun.Color - 1 == i)
            {
                levelIcons[i].SetActive(true);
            }
            else
            {
                levelIcons[i].SetActive(false);
            }
        }
        for (int i = 0; i < NameList.Length; i++)// 初始化武器名称
        {
            NameList[i].GetComponent<Text>().text = GUtil.GetLanguageString(gun.Name);
            if (gun.Color - 1 == i)
            {
                NameList[i].SetActive(true);
            }
            else
            {
                NameList[i].SetActive(false);
            }
        }

        // This subscription lets the not-owned overlay update when part counts change. OnDestroy
        // removes one copy of this handler, and each Init call adds one.
        Datapool.me.OnPartNumChanged += ShowColorNone;
        Refush();
    }
    public void OnEnable()
    {
    }

    void OnDestroy()
    {
        if (Datapool.me != null)
            Datapool.me.OnPartNumChanged -= ShowColorNone;
    }
    public void Refush()
    {
        level = Datapool.me.GetGunLevel(gun.ID);
        // The row key matches the detail panel's: id, saved level and current star.
        leveldata = StaticDataHelper.me.GetGunLevelData(id, level, Datapool.me.GetGunStar(id));

        // GunUIImgPath is a Resources path, and SetNativeSize resizes the image to fit the loaded
        // sprite.
        GunImg.sprite = Resources.Load<Sprite>(leveldata.GunUIImgPath);
        GunImg.SetNativeSize();
        #region 根据显示 加载显示 数据位置
        for (int i = 0; i < NameList.Length; i++)
        {
            NameList[i].GetComponent<Text>().text = GUtil.GetLanguageString(gun.Name);
            if (gun.Color - 1 == i)
            {
                NameList[i].SetActive(true);
            }
            else
            {
                NameList[i].SetActive(false);
            }
        }

        for (int i = 0; i < levelIcons.Length; i++) // 等级
        {
            // Searching inactive children too lets the level text update even in frames that are
            // currently hidden.
            levelIcons[i].GetComponentInChildren<Text>(true).text = "" + level;
        }
        #endregion
        #region 武器升星
        int starscale = Datapool.me.GetGunStar(id);

        // Star counts 1 to 4 fill a quarter per star, so 3 gives 0.75. A count of 5 swaps in the
        // separate Star5 object, and any other value leaves the fill as it was.
        switch (starscale)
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
                Star.fillAmount = 1;
                break;
            case 5:
                Star.gameObject.SetActive(false);
                Star5.SetActive(true);
                break;
        }



        #endregion
        #region 添加 增加星光等级
        // The up badge needs all of these: enough Coin for UpdateGold, ownership, a level below
        // the cap and each of the three upgrade part counts.
        if (Datapool.me.Coin >= leveldata.UpdateGold
            && Datapool.me.GetGunHave(id) == true
            && level < Contant.maxGunLevel
            && Datapool.me.UpdatePart1 >= leveldata.UpdatePartNumber1
            && Datapool.me.UpdatePart2 >= leveldata.UpdatePartNumber2
            && Datapool.me.UpdatePart3 >= leveldata.UpdatePartNumber3
            )
        {
            up.SetActive(true);
        }
        else
        {
            up.SetActive(false);
        }

        // The star badge checks the add-star gold and the three add-star parts from the current
        // row, and appears only while the star count is below MaxGunStarNumber.
        if (Datapool.me.Coin >= leveldata.AddStarGold
            && Datapool.me.GetGunHave(id) == true
            && Datapool.me.GetGunStar(id) < Contant.MaxGunStarNumber
            && Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart1) >= leveldata.AddStarPart1Number
            && Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart2) >= leveldata.AddStarPart2Number
            && Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart3) >= leveldata.AddStarPart3Number
            )
        {
            CanAddStarIcon.SetActive(true);
        }
        else
        {
            CanAddStarIcon.SetActive(false);
        }
        #endregion
        // Not-owned cells show the color overlay, hide their level frame and clear the star fill.
        // gun.Color must be between 1 and levelIcons.Length for this index to be valid.
        if (Datapool.me.GetGunHave(id) == false)
        {
            HideAllNone();
            ShowColorNone();
            levelIcons[gun.Color - 1].SetActive(false);
            Star.fillAmount = 0;
        }
        else
        {
            HideAllNone();
            levelIcons[gun.Color - 1].SetActive(true);
        }


        // EquiIcon marks the gun whose id is stored as SelectGunId.
        if (Datapool.me.SelectGunId == id)
        {
            EquiIcon.SetActive(true);
        }
        else
        {
            EquiIcon.SetActive(false);
        }
    }


    // Update is called once per frame
    void Update()
    {

    }


    public void Click()
    {
        // For an owned gun, the upgrade page gets the id before it is shown and the list is
        // hidden. For an unowned gun, the compose panel likewise gets the id before it is
        // activated.
        if (Datapool.me.GetGunHave(id) == true)
        {
            Startup.me.UpGradePage.Id = id;
            Startup.me.UpGradePage.gameObject.SetActive(true);
            Startup.me.UI_GunList.gameObject.SetActive(false);
        }
        else
        {
            Startup.me.UI_GunCompose.GetComponent<GunCompose>().id = id;
            Startup.me.UI_GunCompose.SetActive(true);
        }

    }
}
