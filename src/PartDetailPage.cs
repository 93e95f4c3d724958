using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Fills and shows a part detail panel while the pointer is held on a part cell. The panel is
/// hidden again on release.
/// </summary>
public class PartDetailPage : MonoBehaviour
{
    public int PartId;
    private Part part;
    public Transform DetailPage;
    public Transform PagePos;

    public Image PartIcon;
    public Text PartType;
    public Text PartName;
    public Text PartDesc;

    private void Start()
    {
    }

    public void OnPointerDown()
    {
        // A PartId of 0 means no part is set, so a press shows nothing.
        if (PartId != 0)
        {
            part = StaticDataHelper.me.GetPartData(PartId);
            PartName.text = GUtil.GetLanguageString(part.Name);
            PartDesc.text = GUtil.GetLanguageString(part.Desc);
            PartIcon.sprite = Resources.Load<Sprite>(part.IconPath);
            PartIcon.SetNativeSize();

            // A part whose gunid is 0 gets red string 723 as its type label. Any other part gets
            // green string 724.
            if (part.gunid == 0)
            {
                PartType.text = "<color=red>"
                                + GUtil.GetLanguageString(723) + "</color>";
            }
            else
            {
                PartType.text = "<color=green>"
                                + GUtil.GetLanguageString(724) + "</color>";
            }
            // The panel is moved under PagePos and centred there on each press, so one panel can
            // serve several cells.
            DetailPage.parent = PagePos;
            DetailPage.localPosition = new Vector3(0, 0, 0);
            DetailPage.gameObject.SetActive(true);
        }
    }

    public void OnPointerUp()
    {
        DetailPage.gameObject.SetActive(false);
    }
}
