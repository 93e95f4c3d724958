/*
 * Lays out the player's parts across a fixed set of bag cells on two pages. Init returns to page
 * 1, clears every cell, then fills cells in list order, each non-empty part taking the first free
 * cell. The junior, middle and senior upgrade parts are appended last, in that order, and parts
 * beyond the last cell are not shown. The page indicator and the selection frame are moved by
 * reparenting them under their target transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartBag : MonoBehaviour {
    public PartBagItem[] PartCell;
    public GameObject Page1;
    public GameObject Page2;
    public Transform[] PageIcon;
    public Transform CurrentPageIcon;
    public Transform SelectFrame;

    /// <summary>
    /// Kept between 1 and 2 by the page buttons and used as a 1-based index into PageIcon.
    /// </summary>
    private int CurrentPageNum = 1;

    private List<PackageItemData> partList;
    // Start is called before the first frame update
    void Start() {

    }

    private void OnEnable() {
    }

    public void Init() {
        // Returns to page 1; it does nothing when page 1 is already showing.
        Btn_LastPage();
        ClearBag();
        partList = Datapool.me.GetPackItemList(E_PackageType.part);
        for (int i = 0; i < partList.Count; i++) {
            // Entries with a Count of 0 get no cell.
            if (partList[i].Count != 0) {
                for (int k = 0; k < PartCell.Length; k++) {
                    if (!PartCell[k].isNotEmpty) {
                        PartCell[k].Init(partList[i]);
                        break;
                    }
                }
            }
        }
        AddNormalPart();
    }

    //清空背包
    public void ClearBag() {
        for (int i = 0; i < PartCell.Length; i++) {
            PartCell[i].info = null;
            PartCell[i].PartID = 0;
            PartCell[i].isNotEmpty = false;
            // Children are looked up by name, so each cell must keep child objects named PartImg
            // and CountText.
            PartCell[i].transform.Find("PartImg").gameObject.SetActive(false);
            PartCell[i].transform.Find("CountText").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化初级，中级，高隔零件图标
    /// </summary>
    public void AddNormalPart() {
        // Each counter takes one cell, the first free one after the regular parts, and only when
        // it is above zero.
        if (Datapool.me.UpdatePart1 > 0) {
            SetNormPartData(E_PartType.juniorpart, Datapool.me.UpdatePart1);
        }
        if (Datapool.me.UpdatePart2 > 0) {
            SetNormPartData(E_PartType.middlepart, Datapool.me.UpdatePart2);
        }
        if (Datapool.me.UpdatePart3 > 0) {
            SetNormPartData(E_PartType.seniorpart, Datapool.me.UpdatePart3);
        }
    }

    #region 按钮
    public void Btn_NextPage() {
        if (CurrentPageNum == 2) return;
        CurrentPageNum++;
        Page1.SetActive(false);
        Page2.SetActive(true);
        SetPageIcon();
    }

    public void Btn_LastPage() {
        if (CurrentPageNum == 1) return;
        CurrentPageNum--;
        Page1.SetActive(true);
        Page2.SetActive(false);
        SetPageIcon();
    }
    #endregion

    public void SetPageIcon() {
        CurrentPageIcon.SetParent(PageIcon[CurrentPageNum - 1]);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
    }


    public void SetSelectFrame(Transform target) {
        SelectFrame.SetParent(target);
        SelectFrame.localPosition = new Vector3(0, 0, 0);
        SelectFrame.gameObject.SetActive(true);
    }

    private void SetNormPartData(E_PartType type, int count) {
        for (int i = 0; i < PartCell.Length; i++) {
            if (!PartCell[i].isNotEmpty) {
                PartCell[i].InitNormalPart(type, count);
                break;
            }
        }
    }
}
