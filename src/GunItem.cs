/*
 * Drives one gun slot in the equipment list. On Start it looks up the gun's static info by id and
 * shows the matching background, then Refush reads the player's saved level and star count to
 * choose level data, icon, star display and equipped badge. OnClick hands this id to the equipment
 * screen and opens its detail page.
 */
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class GunItem : MonoBehaviour
{    

    public int id;

    public GameObject[] bglist;

    public Image Star;

    public GameObject Star5;

    private int level = 1; //强化等级

    public gun gun;

    public Text levelNumber;

    public GameObject EquippedIcon; //已装备 图标

    public Image GunImg; //枪图片

    public GunLevelInfo leveldata; //等级数据

    private void Start()
    {
        Init();       
    }

    public void Init()
    {         
        gun = StaticDataHelper.me.GetGunInfo(id);
        for (int i = 0; i < bglist.Length; i++)
        {
            // Color is 1-based, so color 3 shows bglist[2] and hides the rest; a color outside
            // 1..Length hides every background.
            if ((gun.Color - 1) == i)
            {
                bglist[i].SetActive(true);
            }
            else
            {
                bglist[i].SetActive(false);
            }
        }
        Refush();
    }

    public void Refush()
    {
        level = Datapool.me.GetGunLevel(id);
        // The star count is part of the lookup, so one level can map to different data per star.
        leveldata = StaticDataHelper.me.GetGunLevelData(id, level, Datapool.me.GetGunStar(id));
        GunImg.sprite = Resources.Load<Sprite>(leveldata.GunUIImgPath);
        levelNumber.text = level.ToString();

        // Stars 1 to 4 fill the star image in quarters (3 gives 0.75); 5 swaps to the Star5
        // object; any other value leaves the display as it was.
        switch (Datapool.me.GetGunStar(id))
        {
            case 1:
                Star.fillAmount = 0.25f;
                break;
            case 2:
                Star.fillAmount = 0.50f;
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
            default:
                break;
        }

        if (id == Datapool.me.SelectGunId)
        {
            EquippedIcon.SetActive(true);
        }
        else
        {
            EquippedIcon.SetActive(false);
        }        
    }


    public void OnClick()
    {
        // The selected frame shows only when the clicked gun is the one currently equipped.
        if (id != Datapool.me.SelectGunId)
        {           
            Startup.me.UI_Equipment.SelectedGunFrame.SetActive(false);
        }
        else
        {
            Startup.me.UI_Equipment.SelectedGunFrame.SetActive(true);
        }
        
        Startup.me.UI_Equipment.DisplaySelectFrame(transform);
        Startup.me.UI_Equipment.CurrentSelectId = id;
        Startup.me.UI_Equipment.gunBag.DisplayGunDetail(id);       
        Startup.me.UI_Equipment.gunBag.RefreshGunEquippedStone(id);        
        Startup.me.UI_Equipment.GunDetailPage.SetActive(true);
    }
}
