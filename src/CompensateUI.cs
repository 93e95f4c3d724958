/*
 * Grants a compensation package when its button is pressed: fixed part and stone items, 2000 Coin
 * and 10 Coin2. It then saves through Pref3.Flush and hides both the entry button and this panel.
 */
using UnityEngine;

public class CompensateUI : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void GetBtn()
    {
        Datapool.me.AddPackageItem(E_PackageType.part, 2000002, 15);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000003, 15);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000004, 15);
        Datapool.me.AddPackageItem(E_PackageType.part, 2001004, 15);

        Datapool.me.AddPackageItem(E_PackageType.stone, 1104100101, 1);

        Datapool.me.Coin += 2000;

        Datapool.me.Coin2 += 10;
        Startup.me.ShowMessage(GUtil.GetLanguageString(1145));
        Pref3.Flush();
        Startup.me.BuChangBtn.SetActive(false);

        gameObject.SetActive(false);
    }
}
