/*
 * Fills the gun evolution (star upgrade) tab from saved progress and static tables, and performs
 * the upgrade. Init reads the gun's level and star from Datapool and looks up the level row for
 * the current star and for the next one. From those rows it draws the star bars, gun sprites, stat
 * values and their differences, the four required parts with have/need counts, and the gold cost.
 * OnEnable and DoAddStar both call Init, so the page is rebuilt each time it is shown and after
 * every upgrade. The upgrade button is interactable only when the coins and all four part counts
 * cover the current row's costs.
 */
using UnityEngine;
using UnityEngine.UI;

//进化页面相关

public class EquipmentEvolution : MonoBehaviour
{
    /// <summary>
    /// Set by UpGradePage's Id setter; it must hold the gun before the page is enabled, since
    /// OnEnable calls Init with it.
    /// </summary>
    public int id;// gun id
    /// <summary>
    /// Row for the gun's current level and star; its AddStarPart and AddStarGold values are the
    /// costs that Init checks and shows for the upgrade.
    /// </summary>
    public GunLevelInfo leveldata;// level data
    /// <summary>
    /// Row for the same level one star higher, or the same star again at the maximum, so at max
    /// every stat difference is zero and the arrows hide.
    /// </summary>
    public GunLevelInfo nextleveldata;// next level data
    public EasyExcelGenerated.Part part;// part

    //发四星进度条
    public Image CurrentStar;// 当前星级进度条
    public GameObject CurrentStar5;// 当前星级进度条// 当前星级进度条
    public Image NextStar;// 下一星级进度条
    public GameObject NextStar5;// 下一星级进度条

    //武器图片
    public Image CurrentGunImg;// 当前等级武器图片
    public Image NextGunImgl;// 下一级别武器图片
    public Image DetailCurrentGunImg;// 武器属性详情下 当前等级武器图片
    public Image DetailNextGunImg;// 武器属性详情下 下一级别武器图片

    //当前武器属性
    public Text CurrentProperty1;// 机械舵杆
    public Text CurrentProperty2;// 装弹速度
    public Text CurrentProperty3;// 重复次数
    public Text CurrentProperty4;// 暴击率
    public Text CurrentProperty5;// 暴击伤害
    // 下一级武器属性
    public Text NextProperty1;// 机械舵杆
    public Text NextProperty2;// 装弹速度
    public Text NextProperty3;// 重复次数
    public Text NextProperty4;// 暴击率
    public Text NextProperty5;// 暴击伤害
    //武器属性提升数值
    public Text PromoteNum1;// 机械舵杆
    public Text PromoteNum2;// 装弹速度
    public Text PromoteNum3;// 重复次数
    public Text PromoteNum4;// 暴击率
    public Text PromoteNum5;// 暴击伤害

    /// <summary>
    /// Have/need text for each of the four required parts, colored by whether the player holds
    /// enough.
    /// </summary>
    public Text AddStarNumber1;
    public Text AddStarNumber2;
    public Text AddStarNumber3;
    public Text AddStarNumber4;

    public Image Part1Img;
    public Image Part2Img;
    public Image Part3Img;
    public Image Part4Img;

    public Text AddStarGold;//升级需要的金币数

    public GameObject UpArrow1;//箭头
    public GameObject UpArrow2;//箭头
    public GameObject UpArrow3;//箭头
    public GameObject UpArrow4;//箭头
    public GameObject UpArrow5;//箭头


    public GameObject[] MaxLevelHideObj;//如果道具满级显示额外物品 强化符石 为此物品


    public Button Btn_DoAddStar;//升级按钮

    /// <summary>
    /// Detail panels whose PartId Init sets to the matching required part.
    /// </summary>
    public PartDetailPage Part1;
    public PartDetailPage Part2;
    public PartDetailPage Part3;
    public PartDetailPage Part4;

    // Use this for initialization
    void Start()
    {

    }

    //升级是所要用的数据
    public void DoAddStar()
    {
        // AddStarGun applies the upgrade in Datapool; Flush saves it before Init redraws from the
        // new star.
        Datapool.me.AddStarGun(id);
        Pref3.Flush();
        Init();
        // Runs last, once the new star is saved and drawn.
        Startup.me.CreateUIPlayer1();
    }
    /// <summary>
    /// Rebuilds on every show, since the gun id can change between visits.
    /// </summary>
    void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        int gunLevel = Datapool.me.GetGunLevel(id);//枪械等级
        leveldata = StaticDataHelper.me.GetGunLevelData(id, gunLevel, Datapool.me.GetGunStar(id));
        int curLevel = Datapool.me.GetGunStar(id);
        // At the maximum star the objects in MaxLevelHideObj are hidden; below it they are shown.
        if (curLevel >= Contant.MaxGunStarNumber)
        {
            SetActiveWhenMaxLevel(false);
        }
        else
        {
            SetActiveWhenMaxLevel(true);
        }
        // Next star is current plus one, capped at Contant.MaxGunStarNumber; star 2 looks up star
        // 3, while at the max the current row is looked up again.
        int nextLevel = 0;
        if (curLevel >= Contant.MaxGunStarNumber)
        {
            nextLevel = Contant.MaxGunStarNumber;
        }
        else
        {
            nextLevel = Datapool.me.GetGunStar(id) + 1;
        }
        nextleveldata = StaticDataHelper.me.GetGunLevelData(id, gunLevel, nextLevel);//下一级别枪械数据           

        // Both bars are reset to the plain version before the switch picks a case; stars outside 1
        // to 5 keep the last fill amounts.
        CurrentStar.gameObject.SetActive(true);
        CurrentStar5.SetActive(false);
        NextStar.gameObject.SetActive(true);
        NextStar5.SetActive(false);
        // Each star fills a quarter of the bar: star 2 shows 0.5 now and 0.75 next. From star 4
        // the next value is the separate five-star object, and star 5 replaces the current bar
        // with it.
        switch (curLevel)
        {
            case 1:
                CurrentStar.fillAmount = 0.25f;
                NextStar.fillAmount = 0.5f;
                break;

            case 2:
                CurrentStar.fillAmount = 0.5f;
                NextStar.fillAmount = 0.75f;
                break;
            case 3:
                CurrentStar.fillAmount = 0.75f;
                NextStar.fillAmount = 1f;
                break;
            case 4:
                CurrentStar.fillAmount = 1f;
                // The bars are switched back on above, so Init for another gun shows them again.
                NextStar.gameObject.SetActive(false);
                NextStar5.SetActive(true);
                break;

            case 5:
                CurrentStar.gameObject.SetActive(false);
                CurrentStar5.SetActive(true);
                break;
        }


        // The same two sprites serve the header and the detail panel; only the header's current
        // image is resized to its native size.
        var currentGunImg = Resources.Load<Sprite>(leveldata.GunUIImgPath);
        var nextGunImg = Resources.Load<Sprite>(nextleveldata.GunUIImgPath);

        CurrentGunImg.sprite = currentGunImg;
        CurrentGunImg.SetNativeSize();

        NextGunImgl.sprite = nextGunImg;

        DetailCurrentGunImg.sprite = currentGunImg;
        DetailNextGunImg.sprite = nextGunImg;

        SetCurrentProperty();
        // Without next data, the next and promote texts keep whatever they last showed.
        if (nextleveldata != null)
        {
            SetNextProperty();
            SetPromoteNum();
        }
        // Part requirements come from the current row, the same one used for the gold cost.
        var Part1HaveNum = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart1);
        var Part2HaveNum = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart2);
        var Part3HaveNum = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart3);
        var Part4HaveNum = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, leveldata.AddStarPart4);
        var Part1NeedNum = leveldata.AddStarPart1Number;
        var Part2NeedNum = leveldata.AddStarPart2Number;
        var Part3NeedNum = leveldata.AddStarPart3Number;
        var Part4NeedNum = leveldata.AddStarPart4Number;

        // Only the held count is colored: holding 3 of 5 gives <color=red>3</color>/5, and holding
        // 5 or more gives green.
        AddStarNumber1.text = (Part1HaveNum < Part1NeedNum) ? "<color=red>" + Part1HaveNum.ToString() + "</color>/" + Part1NeedNum.ToString() : "<color=green>" + Part1HaveNum.ToString() + "</color>/" + Part1NeedNum.ToString();
        AddStarNumber2.text = (Part2HaveNum < Part2NeedNum) ? "<color=red>" + Part2HaveNum.ToString() + "</color>/" + Part2NeedNum.ToString() : "<color=green>" + Part2HaveNum.ToString() + "</color>/" + Part2NeedNum.ToString();
        AddStarNumber3.text = (Part3HaveNum < Part3NeedNum) ? "<color=red>" + Part3HaveNum.ToString() + "</color>/" + Part3NeedNum.ToString() : "<color=green>" + Part3HaveNum.ToString() + "</color>/" + Part3NeedNum.ToString();
        AddStarNumber4.text = (Part4HaveNum < Part4NeedNum) ? "<color=red>" + Part4HaveNum.ToString() + "</color>/" + Part4NeedNum.ToString() : "<color=green>" + Part4HaveNum.ToString() + "</color>/" + Part4NeedNum.ToString();

        // Each icon is loaded from the part table by id, and the same id is handed to the matching
        // detail panel.
        Part1Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(leveldata.AddStarPart1).IconPath);
        Part1.PartId = leveldata.AddStarPart1;
        Part1Img.SetNativeSize();

        Part2Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(leveldata.AddStarPart2).IconPath);
        Part2.PartId = leveldata.AddStarPart2;
        Part2Img.SetNativeSize();

        Part3Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(leveldata.AddStarPart3).IconPath);
        Part3.PartId = leveldata.AddStarPart3;
        Part3Img.SetNativeSize();

        Part4Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(leveldata.AddStarPart4).IconPath);
        Part4.PartId = leveldata.AddStarPart4;
        Part4Img.SetNativeSize();

        // Coins are compared with AddStarGold, and every part needs at least its count; one short
        // part disables the button and greys the cost text.
        if (Datapool.me.Coin >= leveldata.AddStarGold &&
                Part1HaveNum >= Part1NeedNum &&
                Part2HaveNum >= Part2NeedNum &&
                Part3HaveNum >= Part3NeedNum &&
                Part4HaveNum >= Part4NeedNum)
        {
            Btn_DoAddStar.interactable = true;
            AddStarGold.text = "<color=white>" + leveldata.AddStarGold.ToString() + "</color>";
        }
        else
        {
            Btn_DoAddStar.interactable = false;
            AddStarGold.text = "<color=#B3ADADFF>" + leveldata.AddStarGold.ToString() + "</color>";
        }
    }


    /// <summary>
    /// Stats print with one decimal; the two crit values are fractions shown as percentages, so
    /// 0.15 becomes 15.0%.
    /// </summary>
    private void SetCurrentProperty()
    {
        CurrentProperty1.text = leveldata.Desc5Number.ToString("f1");
        CurrentProperty2.text =leveldata.ReLoadTime.ToString("f1");
        CurrentProperty3.text = leveldata.Desc3Number.ToString("f1");
        CurrentProperty4.text = (leveldata.DobbleAttackRate * 100).ToString("f1") + "%";
        CurrentProperty5.text = (leveldata.DobbleAttackNumber * 100).ToString("f1") + "%";
    }

    /// <summary>
    /// Same formatting as SetCurrentProperty, read from the next star's row.
    /// </summary>
    private void SetNextProperty()
    {
        NextProperty1.text = nextleveldata.Desc5Number.ToString("f1");
        NextProperty2.text = nextleveldata.ReLoadTime.ToString("f1");
        NextProperty3.text = nextleveldata.Desc3Number.ToString("f1");
        NextProperty4.text = (nextleveldata.DobbleAttackRate * 100).ToString("f1") + "%";
        NextProperty5.text = (nextleveldata.DobbleAttackNumber * 100).ToString("f1") + "%";
    }

    /// <summary>
    /// Each stat shows next minus current. Zero clears the text and hides its arrow, and a positive
    /// gain gets a leading +. A negative one keeps its minus sign but still shows the arrow, so a
    /// reload time going from 1.2 to 1.0 prints -0.2.
    /// </summary>
    private void SetPromoteNum()
    {
        float promoteNumber = 0;
        //机械舵杆
        promoteNumber = nextleveldata.Desc5Number - leveldata.Desc5Number;
        if (promoteNumber == 0)
        {
            PromoteNum1.text = "";
            UpArrow1.SetActive(false);
        }
        else
        {
            PromoteNum1.text = promoteNumber > 0 ? "+" + promoteNumber.ToString("f1") : promoteNumber.ToString("f1");
            UpArrow1.SetActive(true);
        }
      
        //装弹速度
        promoteNumber = nextleveldata.ReLoadTime - leveldata.ReLoadTime;
        if (promoteNumber == 0)
        {
            PromoteNum2.text = "";
            UpArrow2.SetActive(false);
        }
        else
        {
            PromoteNum2.text = promoteNumber > 0 ? "+"+  promoteNumber.ToString("f1") : promoteNumber.ToString("f1");
            UpArrow2.SetActive(true);
        }
 
        //重复次数
        promoteNumber = nextleveldata.Desc3Number - leveldata.Desc3Number;
        if (promoteNumber == 0)
        {
            PromoteNum3.text = "";
            UpArrow3.SetActive(false);
        }
        else
        {
            PromoteNum3.text = promoteNumber > 0 ? "+"+ promoteNumber.ToString("f1") : promoteNumber.ToString("f1");
            UpArrow3.SetActive(true);
        }
        //暴击率
        promoteNumber = (nextleveldata.DobbleAttackRate - leveldata.DobbleAttackRate) * 100;
        if (promoteNumber == 0)
        {
            PromoteNum4.text = "";
            UpArrow4.SetActive(false);
        }
        else
        {
            PromoteNum4.text = promoteNumber > 0 ? "+" + promoteNumber.ToString("f1") + "%" : promoteNumber.ToString("f1") + "%";
            UpArrow4.SetActive(true);
        }
        //暴击伤害
        promoteNumber = (nextleveldata.DobbleAttackNumber - leveldata.DobbleAttackNumber) * 100;
        if (promoteNumber == 0)
        {
            PromoteNum5.text = "";
            UpArrow5.SetActive(false);
        }
        else
        {
            PromoteNum5.text = promoteNumber > 0 ? "+" +  promoteNumber.ToString("f1") + "%" : promoteNumber.ToString("f1") + "%";
            UpArrow5.SetActive(true);
        }
      
    }

    /// <summary>
    /// Sets every entry of MaxLevelHideObj, so each slot must be assigned.
    /// </summary>
    private void SetActiveWhenMaxLevel(bool state)
    {
        for (int i = 0; i < MaxLevelHideObj.Length; i++)
        {
            MaxLevelHideObj[i].SetActive(state);
        }
    }
}
