/*
 * Drives the detail and upgrade panel for one gun, chosen by id. Each time the object is enabled,
 * Init reads the gun's static record and its saved level and star from Datapool. It then fetches
 * the rows for the current and next level and fills the color-matched frames, the stat comparison,
 * the feature-unlock texts and the max-level card. DoUpGrade spends Coin2 using the leveldata that
 * Init cached, saves the new level and reruns Init so the panel shows the result. Select only
 * changes which gun is equipped and asks Startup to rebuild the player preview.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_GunHave : MonoBehaviour
{

    /// <summary>
    /// Set id before the object is enabled, because OnEnable reads it at once through Init.
    /// </summary>
    public int id;
    public GameObject[] bglist;
    public GameObject[] Linelist;
    public GameObject[] ShadowList;
    /// <summary>
    /// leveldata holds the row for the current level and nextleveldata the row for level+1.
    /// nextleveldata is null at the top level, and the stat blocks below use that null to blank
    /// their texts.
    /// </summary>
    public GunLevelInfo leveldata, nextleveldata;
    public gun gun;

    public GameObject up;
    public Text up_Txt;

    public GameObject updatePanel; //升级界面
    public Text UpdateName; //升级界面 名称+等级
    public Text NeedNumber; //升级界面需要的升级零件数量
    public Text NextLevel; //升级界面 下一等级
    public Text UpdateDesc; //升级界面解锁特性1
    public Text GunDesc; //武器描述

    public Text UpdateDescText;
    public Text Attribute1Desc, Attribute2Desc, Attribute3Desc, Attribute4Desc, Attribute5Desc, Attribute6Desc, Attribute7Desc, Attribute8Desc, Attribute9Desc, Attribute10Desc;
    public Text Attribute1NextNumber, Attribute2NextNumber, Attribute3NextNumber, Attribute4NextNumber, Attribute5NextNumber;
    public Image GunImg;
    public Text Selected;
    public GameObject UpdateButton;
    public Text[] LockFeature;
    public Text[] UnLockFeature;
    public Text Feature5Desc, Feature10Desc, Feature15Desc;

    public UI_GunMaxLevel GunMaxLevel;
    /// <summary>
    /// These objects stay visible while the gun can still level up. SetItemState hides them all
    /// together once the max-level card takes over.
    /// </summary>
    public GameObject[] MaxLevelHideItem;

    public Text LockUpdateDesc,LockUpdateDescText;
    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        // Rebuilding on every enable keeps the panel in step with upgrades and selections made
        // while it was hidden.
        Init();
    }


    // Update is called once per frame
    void Update()
    {
       


    }

    public void Init()
    {
        gun = StaticDataHelper.me.GetGunInfo(id);
        UpdateSelected();
        GUtil.SetGunImg(id, GunImg);
        GunMaxLevel.gameObject.SetActive(false);
        int gunLevel;
        // gun.Color is 1-based: Color 1 activates bglist[0] and hides the rest. A Color outside
        // 1..Length leaves every background hidden. The shadow and line loops below make the same
        // choice.
        for (int i = 0; i < bglist.Length; i++)
        {
            if (gun.Color - 1 == i)
            {
                bglist[i].SetActive(true);
            }
            else {
                bglist[i].SetActive(false);
            }
        }


        for (int i = 0; i < ShadowList.Length; i++)
        {
            if (gun.Color - 1 == i)
            {
                ShadowList[i].SetActive(true);
            }
            else
            {
                ShadowList[i].SetActive(false);
            }
        }
        gunLevel = Datapool.me.GetGunLevel(gun.ID);
        for (int i = 0; i < Linelist.Length; i++)
        {
            // Every line label gets the name and level, for example "Name+3", but only the one
            // matching the color stays visible.
            Linelist[i].GetComponentInChildren<Text>().text = gun.Name+"+"+ gunLevel;
            if (gun.Color - 1 == i)
            {
                Linelist[i].SetActive(true);
            }
            else
            {
                Linelist[i].SetActive(false);
            }
        }
          // Level rows are keyed by id, level and current star, so a star change alters the stats
          // shown even at the same level.
          leveldata = StaticDataHelper.me.GetGunLevelData(id, gunLevel, Datapool.me.GetGunStar(id));

        // Below the cap the next row is fetched and the upgrade-only items are shown. At or above
        // the cap nextleveldata stays null.
        if (gunLevel < Contant.maxGunLevel)
        {
            nextleveldata = StaticDataHelper.me.GetGunLevelData(id, gunLevel + 1, Datapool.me.GetGunStar(id));
            SetItemState(true);
        }
        else
        {
            nextleveldata = null;
        }

        // The badge reads upgrade only when Coin2 covers this level's AddStarPart1Number and the
        // gun is below the cap; otherwise it reads attributes. DoUpGrade checks and deducts this
        // same cost.
        if (Datapool.me.Coin2 >= leveldata.AddStarPart1Number && gunLevel<Contant.maxGunLevel)
        {
            up.SetActive(true);
            up_Txt.text = "升级";
        }
        else
        {
            up.SetActive(false);
            up_Txt.text = "属性";
        }
        NeedNumber.text = leveldata.AddStarPart1Number.ToString();
        UpdateName.text = gun.Name + " +" + gunLevel;
        SetUpdateInfo(gunLevel);
        if (gunLevel<Contant.maxGunLevel)
        {
            NextLevel.text = gun.Name + " +" + (gunLevel + 1);
            UpdateButton.SetActive(true);
        }
        else
        {
            NextLevel.text = "属性";
            UpdateButton.SetActive(false);
        }
        // The first four texts show current values, and the next four show next-level values in
        // the highlight color. Every value has one decimal place.
        if (nextleveldata != null)
        {
            Attribute1Desc.text = leveldata.Desc3 + "     " + leveldata.Desc3Number.ToString("f1");
            Attribute2Desc.text = leveldata.Desc5 + "     " + leveldata.Desc5Number.ToString("f1");
            Attribute3Desc.text = "装填时间" + "     " + leveldata.ReLoadTime.ToString("f1");
            Attribute4Desc.text = leveldata.Desc4 + "     " + leveldata.Desc4Number.ToString("f1");
            Attribute6Desc.text = nextleveldata.Desc3 + "     " + "<color=#4DFE38FF>"+ nextleveldata.Desc3Number.ToString("f1")+ "</color>";
            Attribute7Desc.text = nextleveldata.Desc5 + "     " + "<color=#4DFE38FF>" + nextleveldata.Desc5Number.ToString("f1") + "</color>";
            Attribute8Desc.text = "装填时间" + "     " + "<color=#4DFE38FF>" + nextleveldata.ReLoadTime.ToString("f1") + "</color>";
            Attribute9Desc.text = nextleveldata.Desc4 + "     " + "<color=#4DFE38FF>" + nextleveldata.Desc4Number.ToString("f1") + "</color>";
        }

        // Each delta is next minus current, with a plus sign added only for zero or positive
        // values. Desc3Number going from 12.0 to 13.5 gives "+1.5"; reload time going from 2.0 to
        // 1.8 gives "-0.2", whose minus comes from the number itself.
        float v = 0;
        if (nextleveldata != null) { 
        v = nextleveldata.Desc3Number - leveldata.Desc3Number;
        Attribute1NextNumber.text = v >= 0 ? "+" + v.ToString("f1") : v.ToString("f1");
        v = nextleveldata.Desc5Number - leveldata.Desc5Number;
        Attribute2NextNumber.text = v >= 0 ? "+" + v.ToString("f1") : v.ToString("f1");
        v = nextleveldata.ReLoadTime - leveldata.ReLoadTime;
        Attribute3NextNumber.text = v >= 0 ? "+" + v.ToString("f1") : v.ToString("f1");
        v = nextleveldata.Desc4Number - leveldata.Desc4Number;
        Attribute4NextNumber.text = v >= 0 ? "+" + v.ToString("f1") : v.ToString("f1");
        
        Attribute5NextNumber.text = v >= 0 ? "+" + v.ToString("f1") : v.ToString("f1");
        }
        else
        {
            // At the top level the delta column is cleared rather than left holding old text.
            Attribute1NextNumber.text = "";
            Attribute2NextNumber.text = "";
            Attribute3NextNumber.text = "";
            Attribute4NextNumber.text = "";
            Attribute5NextNumber.text = "";
        }
        GunDesc.text = GUtil.GetLanguageString(gun.Desc);
        ShowFeatureInfo(gunLevel);
        // At exactly the cap, the max-level card receives the gun, its row and its level before it
        // is shown, and the upgrade-only items are hidden.
        if (gunLevel ==  Contant.maxGunLevel)
        {
            GunMaxLevel.gun = gun;
            GunMaxLevel.leveldata = leveldata;
            GunMaxLevel.level = gunLevel;
            GunMaxLevel.gameObject.SetActive(true);
            SetItemState(false);
        
        }
    }
    /// <summary>
    /// 显示选中的武器
    /// </summary>
    public void UpdateSelected()
    {
        if (Datapool.me.SelectGunId == id)
        {
            Selected.gameObject.SetActive(true);
        }
        else {
            Selected.gameObject.SetActive(false);
        }
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void OpenUpdatePanel()
    {
        updatePanel.SetActive(true);
    }

    public void CloseUpdatePanel()
    {
        updatePanel.SetActive(false);
    }

    public void Select()
    {
        // The stored selection is updated first, then the marker, and only then are Datapool and
        // Startup asked to rebuild for the new choice.
        Datapool.me.SelectGunId = id;
        UpdateSelected();
        Datapool.me.GetGunLevel(Datapool.me.SelectGunId);
      
        Datapool.me.UpdateSelectGunData();
        Startup.me.CreateUIPlayer1();
    }

    public void DoUpGrade()
    {
        // Upgrades stop at the top level, where Init shows the max-level card.
        int gunLevel = Datapool.me.GetGunLevel(id);
        // A gun already at or above the cap shows a message and nothing is spent.
        if(gunLevel>=Contant.maxGunLevel)
        {
            Startup.me.ShowMessage("已经达到最高等级！");
            return;
        }


        // The cost comes from leveldata as cached by the last Init, which is the row for the
        // current level, so Init must have run for this id.
        if (Datapool.me.Coin2 < leveldata.AddStarPart1Number)
        {
            Startup.me.ShowMessage("零件不足！");

            return;
        } 
        // Coin2 is deducted before the new level is saved. Init then rereads the level and rows,
        // so the badge, costs and texts reflect level+1, and RefushGunList lets the list cells
        // redraw.
        Datapool.me.Coin2 = Datapool.me.Coin2 - leveldata.AddStarPart1Number;
        
        Datapool.me.SetGunLevel(id, gunLevel+1);
        
        Init();

        Startup.me.RefushGunList();

    }

    /// <summary>
    /// 设置显示解锁特性信息
    /// </summary>
    /// <param name="GunLevel">武器等级</param>
    public void ShowFeatureInfo(int GunLevel)
    {
        Feature5Desc.text = gun.Feature1;
        Feature10Desc.text = gun.Feature2;
        Feature15Desc.text = gun.Feature3;
        // Features unlock at levels 5, 10 and 15. Levels 0 to 4 lock every slot, and level 7 runs
        // SetFeatureState(0), unlocking the first slot and highlighting Feature1. Levels outside
        // 0..15 leave the slot states as they were and only reset the three texts to plain.
        if (GunLevel >= 0 && GunLevel < 5)
        {
            for (int i = 0; i < LockFeature.Length; i++)
            {
                LockFeature[i].gameObject.SetActive(true);
                UnLockFeature[i].gameObject.SetActive(false);
            }
        }
        else if (GunLevel >= 5 && GunLevel < 10)
        {
            SetFeatureState(0);
            Feature5Desc.text = "<color=#FE01FAFF>" + gun.Feature1+ "</color>";
        }
        else if (GunLevel >= 10 && GunLevel < 15)
        {
            SetFeatureState(1);
            Feature5Desc.text = "<color=#FE01FAFF>" + gun.Feature1+ "</color>";
            Feature10Desc.text = "<color=#FE01FAFF>" + gun.Feature2+ "</color>";
        }
        else if (GunLevel == 15)
        {
            SetFeatureState(2);
            Feature5Desc.text = "<color=#FE01FAFF>" + gun.Feature1 + "</color>";
            Feature10Desc.text = "<color=#FE01FAFF>" + gun.Feature2 + "</color>";
            Feature15Desc.text = "<color=#FE01FAFF>" + gun.Feature3 + "</color>";
        }

    }

    /// <summary>
    /// 设置解锁特性显示状态
    /// </summary>
    /// <param name="TextIndex"></param>
    public void SetFeatureState(int TextIndex)
    {
        // Slots 0 through TextIndex are unlocked and the rest locked, so TextIndex 1 unlocks slots
        // 0 and 1. UnLockFeature must be at least as long as LockFeature, since both are indexed
        // by the same i.
        for (int i = 0; i < LockFeature.Length; i++)
        {
            if (i <= TextIndex)
            {
                LockFeature[i].gameObject.SetActive(false);
                UnLockFeature[i].gameObject.SetActive(true);
            }
            else
            {
                LockFeature[i].gameObject.SetActive(true);
                UnLockFeature[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置当前等级下升级需要解锁的特性
    /// </summary>
    /// <param name="GunLevel">武器等级</param>
    public void SetUpdateInfo(int GunLevel)
    {
        // Below level 15 the texts name the next threshold and its feature, and the locked pair is
        // shown. At levels 4, 9 and 14, one step before a threshold, the label is then overridden
        // and the unlocked pair shown: at 9 the "+10" text with Feature2 is set first, then
        // replaced. From 15 up nothing here changes.
        if (GunLevel < 5)
        {
            SetFeatureText("+5 后解锁特性", gun.Feature1);
            SetFeatureTextDisplay(false);
        }
        else if (GunLevel >= 5 && GunLevel < 10)
        {
            SetFeatureText("+10 后解锁特性", gun.Feature2);
            SetFeatureTextDisplay(false);
        }
        else if (GunLevel >= 10 && GunLevel < 15)
        {
            SetFeatureText("+15 后解锁特性", gun.Feature3);
            SetFeatureTextDisplay(false);
        }
        switch (GunLevel)
        {
            case 4:
            case 9:
            case 14:
                UpdateDesc.text = "升级后解锁特性";
                SetFeatureTextDisplay(true);
                break;
        }
    }

    /// <summary>
    /// 设置解锁特性描述
    /// </summary>
    public void SetFeatureText(string content1, string content2)
    {
        // Both pairs get the same text; SetFeatureTextDisplay decides which pair is visible.
        UpdateDesc.text = content1;
        UpdateDescText.text = content2;

        LockUpdateDesc.text = content1;
        LockUpdateDescText.text = content2;
    }

    /// <summary>
    /// 设置解锁特性显示状态
    /// </summary>
    /// <param name="state"></param>
    public void SetFeatureTextDisplay(bool state)
    {
        // The unlocked pair and the locked pair are always shown opposite to each other.
        UpdateDesc.gameObject.SetActive(state);
        UpdateDescText.gameObject.SetActive(state);

        LockUpdateDesc.gameObject.SetActive(!state);
        LockUpdateDescText.gameObject.SetActive(!state);
    }

    public void SetItemState(bool state)
    {
        for (int i = 0; i < MaxLevelHideItem.Length; i++)
        {
            MaxLevelHideItem[i].SetActive(state);
        }
    }
}
