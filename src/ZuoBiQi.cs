/*
 * Lets the user overwrite or add player resources by typing numbers into input fields. OpenZuoBiQi
 * shows GoodsList and disables the 2D physics raycaster; Close restores the scene UI and clears
 * every field. Btn_Confirm parses the filled fields in a fixed order and writes each one to
 * Datapool, then persists with Pref3.Flush and refreshes the gun list. The first field that fails
 * to parse shows a message and stops the run, but values written before it stay in Datapool and
 * are not flushed by that call.
 */
using UnityEngine;
using UnityEngine.UI;


public class ZuoBiQi : MonoBehaviour {

    public GameObject GoodsList;
    /// <summary>
    /// coin, Diamond and Part1 to Part3 replace Datapool totals; the item fields from Luosi on add
    /// to the package instead.
    /// </summary>
    public InputField coin;
    public InputField Diamond;

    public InputField Part1;
    public InputField Part2;
    public InputField Part3;
    public InputField Luosi;
    public InputField Jinshu;
    public InputField Jianzhen;
    public InputField Nengliang;
    public InputField Nami;
    public InputField Xiaoxing;
    public InputField Sandan;
    public InputField Naminu;
    public InputField fandan;
    public InputField Hedan;

    public InputField Jiguang;
    public InputField Dianci;


    public InputField Baoshi;
    public InputField Humu;
    public InputField Fanghu;
    public InputField HuDun;


    /// <summary>
    /// Each count field pairs with the id field above of the same name; it is read only when that
    /// id field is filled.
    /// </summary>
    public InputField BaoshiCount;
    public InputField HumuCount;
    public InputField FanghuCount;
    public InputField HuDunCount;



    /// <summary>
    /// Shown and hidden by StateMonitor.
    /// </summary>
    public GameObject Monitor;


    void Start () {
		
	}



    /// <summary>
    /// Relies on activeInHierarchy, so while a parent is inactive this always sets Monitor active
    /// rather than toggling it.
    /// </summary>
    public void StateMonitor() {
        if (Monitor.activeInHierarchy) {
            Monitor.SetActive(false);
        } else {
            Monitor.SetActive(true);
        }
    }





    public void OpenZuoBiQi()
    {
        GoodsList.SetActive(true);
        // Disabling the Physics2DRaycaster stops pointer events reaching 2D physics objects behind
        // the panel; Close turns it back on.
        Startup.me.Physics2DRaycaster.enabled = false;
        Startup.me.LateHideBuilding();
    }

    


    public void Close()
    {
      
        // CloseOneLevelPage is a static callback that may be unset, hence the null check.
        if (MainPageBuildingClick.CloseOneLevelPage != null) {
            MainPageBuildingClick.CloseOneLevelPage();
        }

        Startup.me.Physics2DRaycaster.enabled = true;
        Startup.me.UI_Prepare.SetActive(true);
        Startup.me.BottomButtonIn();
        GoodsList.SetActive(false);
        // Clearing every field makes the next Btn_Confirm skip anything not re-entered.
        coin.text = "";
        Diamond.text = "";

        Part1.text = "";
        Part2.text = "";
        Part3.text = "";
        Luosi.text = "";
        Jinshu.text = "";
        Jianzhen.text = "";
        Nengliang.text = "";
        Nami.text = "";
        Xiaoxing.text = "";

        Sandan.text = "";
        Naminu.text = "";
        fandan.text = "";
        Hedan.text = "";

        Jiguang.text = "";
        Dianci.text = "";
        Baoshi.text = "";
        Humu.text = "";
        Fanghu.text = "";
        HuDun.text = "";

         BaoshiCount.text = "";
         HumuCount.text = "";
         FanghuCount.text = "";
         HuDunCount.text = "";


    }
     
    /// <summary>
    /// amount is reused for every simple field; each field is checked in turn, and an empty field
    /// leaves its value unchanged.
    /// </summary>
    public void Btn_Confirm() {
        int amount = 0;

        // Only exactly empty text is skipped; whitespace-only text is not empty and fails
        // TryParse.
        if (coin.text != "") {
            if (int.TryParse(coin.text, out amount)) {
                // Sets rather than adds: entering 100 makes the coin total exactly 100. Negative
                // numbers parse and are stored as given.
                Datapool.me.Coin = amount;
            } else {
                // Returning here leaves anything set earlier in this method applied but unflushed.
                Startup.me.ShowMessage("金币数量类型输入错误");
                return;
            }
        
        }
    

        if (Diamond.text != "") {
            if (int.TryParse(Diamond.text, out amount)) {
                Datapool.me.Coin2 = amount;
            } else {
                Startup.me.ShowMessage("钻石数量类型输入错误");
                return;
            }
          
        }

        //添加零件
        if (Part1.text != "") {
            if (int.TryParse(Part1.text, out amount)) {
                Datapool.me.UpdatePart1 = amount;
            } else {
                Startup.me.ShowMessage("初级零件数量类型输入错误");
                return;
            }
           
        }

        if (Part2.text != "") {
            if (int.TryParse(Part2.text, out amount)) {
                Datapool.me.UpdatePart2 = amount;
            } else {
                Startup.me.ShowMessage("中级零件数量类型输入错误");
                return;
            }
          
        }

        if (Part3.text != "") {
            if (int.TryParse(Part3.text, out amount)) {
                Datapool.me.UpdatePart3 = amount;
            } else {
                Startup.me.ShowMessage("高级零件数量类型输入错误");
                return;
            }
          
        }





        if (Luosi.text != "") {
            if (int.TryParse(Luosi.text, out amount)) {
                // Adds, rather than sets, amount of the part with this fixed id; the same pattern
                // repeats below with ids 2000002 to 2001006.
                Datapool.me.AddPackageItem(E_PackageType.part,2000001,amount);
            } else {
                Startup.me.ShowMessage("螺丝数量类型输入错误");
                return;
            }
         
        }

        if (Jinshu.text != "") {
            if (int.TryParse(Jinshu.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2000002, amount);
            } else {
                Startup.me.ShowMessage("金属块数量类型输入错误");
                return;
            }
           
        }

        if (Jianzhen.text != "") {
            if (int.TryParse(Jianzhen.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2000003, amount);
            } else {
                Startup.me.ShowMessage("减震数量类型输入错误");
                return;
            }
           
        }


        if (Nengliang.text != "") {
            if (int.TryParse(Nengliang.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2000004, amount);
            } else {
                Startup.me.ShowMessage("能量数量类型输入错误");
                return;
            }
           
        }


        if (Nami.text != "") {
            if (int.TryParse(Nami.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2000005, amount);
            } else {
                Startup.me.ShowMessage("纳米数量类型输入错误");
                return;
            }
           
        }


        if (Xiaoxing.text != "") {
            if (int.TryParse(Xiaoxing.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2000006, amount);
            } else {
                Startup.me.ShowMessage("小型数量类型输入错误");
                return;
            }
           
        }

        if (Sandan.text != "") {
            if (int.TryParse(Sandan.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2001001, amount);
            } else {
                Startup.me.ShowMessage("散弹数量类型输入错误");
                return;
            }
       
        }

        if (Naminu.text != "") {
            if (int.TryParse(Naminu.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2001002, amount);
            } else {
                Startup.me.ShowMessage("纳米弩箭数量类型输入错误");
                return;
            }
          
        }

        if (fandan.text != "") {
            if (int.TryParse(fandan.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2001003, amount);
            } else {
                Startup.me.ShowMessage("反弹数量类型输入错误");
                return;
            }
         
        }


        if (Hedan.text != "") {
            if (int.TryParse(Hedan.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2001004, amount);
            } else {
                Startup.me.ShowMessage("核弹数量类型输入错误");
                return;
            }
       
        }

        if (Jiguang.text != "") {
            if (int.TryParse(Jiguang.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2001005, amount);
            } else {
                Startup.me.ShowMessage("激光数量类型输入错误");
                return;
            }
           
        }

        if (Dianci.text != "") {
            if (int.TryParse(Dianci.text, out amount)) {
                Datapool.me.AddPackageItem(E_PackageType.part, 2001006, amount);
            } else {
                Startup.me.ShowMessage("电磁数量类型输入错误");
                return;
            }
           
        }


        //添加装备

        if (Baoshi.text != "") {
            // Both id and count must parse. An empty count field fails TryParse, so filling only
            // the id shows the count error and adds nothing.
            int goodId = 0;
            int goodCount = 0;

            if (int.TryParse(Baoshi.text, out goodId)) {

            } else {
                Startup.me.ShowMessage("宝石id类型输入错误");
                return;
            }

            if (int.TryParse(BaoshiCount.text, out goodCount)) {
               
            } else {
                Startup.me.ShowMessage("宝石数量类型输入错误");
                return;
            }
            // Package type differs per block: stone, glasses, clothing and safecover.
            Datapool.me.AddPackageItem(E_PackageType.stone, goodId, goodCount);
        }

        if (Humu.text != "") {
            int goodId = 0;
            int goodCount = 0;
            if (int.TryParse(Humu.text, out goodId)) {

            } else {
                Startup.me.ShowMessage("护目镜ID类型输入错误");
                return;
            }

            if (int.TryParse(HumuCount.text, out goodCount)) {
                
            } else {
                Startup.me.ShowMessage("护目镜数量类型输入错误");
                return;
            }
            Datapool.me.AddPackageItem(E_PackageType.glasses, goodId, goodCount);
        }

        if (Fanghu.text != "") {
            int goodId = 0;
            int goodCount = 0;

            if (int.TryParse(Fanghu.text, out goodId)) {

            } else {
                Startup.me.ShowMessage("防护服ID类型输入错误");
                return;
            }

            if (int.TryParse(FanghuCount.text, out goodCount)) {
               
            } else {
                Startup.me.ShowMessage("防护服数量类型输入错误");
                return;
            }
            Datapool.me.AddPackageItem(E_PackageType.clothing, goodId, goodCount);
        }

        if (HuDun.text != "") {
            int goodId = 0;
            int goodCount = 0;

            if (int.TryParse(HuDun.text, out goodId)) {

            } else {
                Startup.me.ShowMessage("护盾ID类型输入错误");
                return;
            }

            if (int.TryParse(HuDunCount.text, out goodCount)) {
    
            } else {
                Startup.me.ShowMessage("护盾数量类型输入错误");
                return;
            }
            Datapool.me.AddPackageItem(E_PackageType.safecover, goodId, goodCount);
        }


        // Reached only when every filled field parsed; this is where the changes are persisted and
        // the gun list is refreshed.
        Pref3.Flush();
        Startup.me.RefushGunList();
        Startup.me.ShowMessage("添加成功");


    }

    /// <summary>解锁所有的关卡</summary>
    public void UnLockAllLevel()
    {
        // Overwrites the passed-level count with 60, which also lowers it if it was higher; this
        // method makes no Pref3.Flush call.
        PlayerDataInfo.me.PassLevelNumber = 60;
    }

    






}
