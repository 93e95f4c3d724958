using System.Collections;
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the dialog that forges a gun from parts. Enabling the object calls Init for the gun in id.
/// Init fills the part rows from Datapool and StaticDataHelper data and enables the compose button
/// only when CheckPartIsEnough passes. BtnComfirmCompose forges through Datapool.me.ForgeGun and
/// calls Pref3.Flush. It then opens the success dialog, shows the parts used as timed messages and
/// refreshes Startup.me.gunContent.
/// </summary>
public class GunCompose : MonoBehaviour
{
    /// <summary>
    /// Set this before the object is activated, because OnEnable reads it at once.
    /// </summary>
    public int id = 0;

    public Text ComposePart1Text;
    public Text ComposePart2Text;
    public Text ComposePart3Text;
    public Text ComposePart4Text;

    public Text ComposeCoinText;

    //registgunname
    public gun gun;

    public GunLevelInfo leveldata;

    /// <summary>
    /// Holds the part data for the message being built in ShowConsumeText.
    /// </summary>
    private Part part;

    //Find component name var
    //DON'T TOUCH THIS CONTENT!!!!!!!!!!!!
    public Text GunNameText;

    public Text DialogTopText;
    public Image GunImg;

    public Button Btn_Compose;
    public GameObject ComposeDialog;

    public GameObject ComposeSuccessDialog;
    public GameObject Consume_Text1;
    public GameObject Consume_Text2;
    public GameObject Consume_Text3;
    public GameObject Consume_Text4;
    public Text GetGunText;
    public Text GunDesc;
    public Image GetGunImg;

    //图片
    public Image Part1Img;
    public Image Part2Img;
    public Image Part3Img;
    public Image Part4Img;

    /// <summary>
    /// Press-and-hold detail cells for the four parts. Init gives each one the part id from the gun
    /// row.
    /// </summary>
    public PartDetailPage Part1;
    public PartDetailPage Part2;
    public PartDetailPage Part3;
    public PartDetailPage Part4;

    // Use this for initialization
    private void Start()
    {
    }

    private void OnEnable()
    {
        // Every activation rebuilds the dialog, so counts and button state follow the current
        // inventory.
        Init();
    }

    public void Init()
    {
        int level = Datapool.me.GetGunLevel(id);
        ComposeDialog.SetActive(true);

        gun = StaticDataHelper.me.GetGunInfo(id);
        // The level row is taken at the gun's current level and star. DisplayNewGunInfo reuses
        // this row for the image.
        this.leveldata = StaticDataHelper.me.GetGunLevelData(id, level, Datapool.me.GetGunStar(id));

        GunImg.sprite = Resources.Load<Sprite>(leveldata.GunUIImgPath);
        GunImg.SetNativeSize();
        GunNameText.text = GUtil.GetLanguageString(gun.Name);

        int HaveCount = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part1);
        // Each row reads "have/need". The count uses the light colour when there are enough parts
        // and red when short. For example, holding 3 of 5 shows a red "3" followed by "/5".
        ComposePart1Text.text = (HaveCount >= gun.Part1Number ? "<color=#BCD5F4FF>" + HaveCount.ToString() + "</color>" : "<color=#ff4b4b>" + HaveCount.ToString() + "</color>") + "/" + gun.Part1Number;
        HaveCount = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part2);
        ComposePart2Text.text = (HaveCount >= gun.Part2Number ? "<color=#BCD5F4FF>" + HaveCount.ToString() + "</color>" : "<color=#ff4b4b>" + HaveCount.ToString() + "</color>") + "/" + gun.Part2Number;
        HaveCount = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part3);
        ComposePart3Text.text = (HaveCount >= gun.Part3Number ? "<color=#BCD5F4FF>" + HaveCount.ToString() + "</color>" : "<color=#ff4b4b>" + HaveCount.ToString() + "</color>") + "/" + gun.Part3Number;
        HaveCount = Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part4);
        ComposePart4Text.text = (HaveCount >= gun.Part4Number ? "<color=#BCD5F4FF>" + HaveCount.ToString() + "</color>" : "<color=#ff4b4b>" + HaveCount.ToString() + "</color>") + "/" + gun.Part4Number;

        Part1Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(gun.Part1).IconPath);
        Part1.PartId = gun.Part1;
        Part1Img.SetNativeSize();
        Part2Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(gun.Part2).IconPath);
        Part2.PartId = gun.Part2;
        Part2Img.SetNativeSize();
        Part3Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(gun.Part3).IconPath);
        Part3.PartId = gun.Part3;
        Part3Img.SetNativeSize();
        Part4Img.sprite = Resources.Load<Sprite>(StaticDataHelper.me.GetPartData(gun.Part4).IconPath);
        Part4.PartId = gun.Part4;
        Part4Img.SetNativeSize();

        // Enabling depends on all four part counts and the coin balance, not just the parts shown
        // in red.
        if (CheckPartIsEnough() == true)
        {
            this.Btn_Compose.interactable = true;
            DialogTopText.text = GUtil.GetLanguageString(727);
            ComposeCoinText.text = "<Color=white>" + gun.Coin + "</color>";
        }
        else
        {
            this.Btn_Compose.interactable = false;
            DialogTopText.text = "<color=red>" + GUtil.GetLanguageString(728) + "</color>";
            ComposeCoinText.text = "<Color=grey>" + gun.Coin + "</color>";
        }
    }

    public void BtnClose()
    {
        this.gameObject.SetActive(false);
    }

    public void SuccessDialogClose()
    {
        // Deactivating this object also stops ShowConsumeText, so closing early skips any messages
        // not yet shown.
        BtnClose();

        ComposeSuccessDialog.SetActive(false);

        Consume_Text1.SetActive(false);
        Consume_Text2.SetActive(false);
        Consume_Text3.SetActive(false);
        Consume_Text4.SetActive(false);
    }

    /// <summary>
    /// 点击合成按钮之后二次弹框
    /// </summary>
    public void BtnComfirmCompose()
    {
        //执行合成方法
        Datapool.me.ForgeGun(id);
        Pref3.Flush();

        //合成成功
        ComposeDialog.SetActive(false);
        // The success dialog is built from gun and leveldata, which were loaded in Init before
        // forging.
        DisplayNewGunInfo();
    }

    public void DisplayNewGunInfo()
    {
        GetGunImg.sprite = Resources.Load<Sprite>(leveldata.GunUIImgPath);
        GetGunText.text = GUtil.GetLanguageString(382) + GUtil.GetLanguageString((int)gun.Name);
        GunDesc.text = GUtil.GetLanguageString((int)gun.Desc);
        ComposeSuccessDialog.SetActive(true);
        StartCoroutine(ShowConsumeText());
        Startup.me.gunContent.Refush();
    }

    private IEnumerator ShowConsumeText()
    {
        // One WaitForSeconds is reused, so the four messages appear 0.5 s apart and the last one
        // shows after 1.5 s.
        WaitForSeconds delay = new WaitForSeconds(0.5f);
        part = StaticDataHelper.me.GetPartData(gun.Part1);
        // Each message is string 388, the amount, string 381 and the localized part name.
        Startup.me.ShowMessage(GUtil.GetLanguageString(388) + gun.Part1Number + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(part.Name));

        yield return delay;
        part = StaticDataHelper.me.GetPartData(gun.Part2);
        Startup.me.ShowMessage(GUtil.GetLanguageString(388) + gun.Part2Number + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(part.Name));

        yield return delay;
        part = StaticDataHelper.me.GetPartData(gun.Part3);
        Startup.me.ShowMessage(GUtil.GetLanguageString(388) + gun.Part3Number + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(part.Name));

        yield return delay;
        part = StaticDataHelper.me.GetPartData(gun.Part4);
        Startup.me.ShowMessage(GUtil.GetLanguageString(388) + gun.Part4Number + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(part.Name));
    }

    private bool CheckPartIsEnough()
    {
        // The checks run in order and return at the first shortfall, whether in the four parts or
        // in coins.
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part1) < gun.Part1Number)
        {
            return false;
        }
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part2) < gun.Part2Number)
        {
            return false;
        }
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part3) < gun.Part3Number)
        {
            return false;
        }
        if (Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, gun.Part4) < gun.Part4Number)
        {
            return false;
        }
       
        if(Datapool.me.Coin<gun.Coin)
        {
            return false;
        }
        return true;
    }
}
