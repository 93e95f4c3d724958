/*
 * Shows a detail popup for a part: OnClick(id) moves the shared DetailPage under one of six anchor
 * transforms picked by the part id, fills its name, image and description from the part table
 * data, and shows it. OnUp hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;

public class SetMealAPage : MonoBehaviour
{
    public Text PartName;
    public Image PartImg;
    public Text PartDesc;
    public RectTransform DetailPage;
    public Transform[] DetailPagePos;
    Part part;
    // Use this for initialization
    void Start()
    {

    }

    public void OnClick(int id)
    {
        // Ids outside the six cases leave the panel under its previous anchor; DetailPagePos needs
        // six entries.
        switch (id)
        {
            case 2000001:
                DetailPage.transform.SetParent(DetailPagePos[3]);
                break;
            case 2000002:
                DetailPage.transform.SetParent(DetailPagePos[2]);
                break;
            case 2000003:
                DetailPage.transform.SetParent(DetailPagePos[4]);
                break;
            case 2000004:
                DetailPage.transform.SetParent(DetailPagePos[1]);
                break;
            case 2000005:
                DetailPage.transform.SetParent(DetailPagePos[5]);
                break;
            case 2000006:
                DetailPage.transform.SetParent(DetailPagePos[0]);
                break;
        }
        part = StaticDataHelper.me.GetPartData(id);
        // Zeroing anchoredPosition after the reparent places the panel on its new anchor.
        DetailPage.anchoredPosition = new Vector3(0, 0, 0);
        PartName.text = GUtil.GetLanguageString(part.Name);
        PartImg.sprite = Resources.Load<Sprite>(part.IconPath);
        PartImg.SetNativeSize();
        PartDesc.text = GUtil.GetLanguageString(part.Desc);
        DetailPage.gameObject.SetActive(true);

    }

    public void OnUp()
    {
        DetailPage.gameObject.SetActive(false);
    }
}
