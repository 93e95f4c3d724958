/*
 * Builds the post-battle drop list from Datapool.me, creating items in a fixed order: three
 * fragment grades, gun parts, glasses, safety covers, clothing, then stones. CreateItem
 * instantiates the drop-item prefab under ScrollContent and appends it to DropItemList. Equipment
 * drops also switch on "new" markers in the equipment UI and on the main page. Finally the scroll
 * content height is set from the item count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InitClearupDropList : MonoBehaviour
{
    public List<BattleDropItem> DropItemList;
    public RectTransform ScrollContent;
    private BattleDropItem createItem;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ShowDropItem()
    {

        //第一种掉落东西 初级碎片


        if (Datapool.me.LevelDrop_UpdatePart1Number > 0)
        {
            // Each fragment grade yields at most one item carrying its total amount, and only when
            // that amount is positive.
            CreateItem().InitLevelPart(E_DropItemType.juniorpart, Datapool.me.LevelDrop_UpdatePart1Number);
        }
        //第二种掉落东西 中级碎片
        if (Datapool.me.LevelDrop_UpdatePart2Number > 0)
        {
            CreateItem().InitLevelPart(E_DropItemType.middlepart, Datapool.me.LevelDrop_UpdatePart2Number);
        }
        //第三种掉落东西 高级碎片
        if (Datapool.me.LevelDrop_UpdatePart3Number > 0)
        {
            CreateItem().InitLevelPart(E_DropItemType.seniorpart, Datapool.me.LevelDrop_UpdatePart3Number);
        }
        //第四种掉落东西 固定枪支部件掉落
        if (Datapool.me.DropPartList.Count > 0)
        {
            for (int i = 0; i < Datapool.me.DropPartList.Count; i++)
            {
                // Each entry supplies a package index, resolved here to package data of the part
                // type, plus a number shown on the item.
                var d = Datapool.me.GetPackageItemData(E_PackageType.part, Datapool.me.DropPartList[i].PackageIndex);
                CreateItem().InitStarPart(E_DropItemType.part, d, Datapool.me.DropPartList[i].number);

            }

        }
        //第五种掉落东西 眼镜掉落
        if (Datapool.me.DropGlassPackageIndexList.Count > 0)
        {

            for (int i = 0; i < Datapool.me.DropGlassPackageIndexList.Count; i++)
            {
                var d = Datapool.me.GetPackageItemData(E_PackageType.glasses, Datapool.me.DropGlassPackageIndexList[i]);
                CreateItem().InitEquiment(E_DropItemType.equiment, d);
                // Set again on each loop pass. The main-page NewEquimentIcon is set once after the
                // loop.
                Startup.me.UI_Equipment.NewGlassIcon.SetActive(true);
            }
            Startup.me.NewEquimentIcon.SetActive(true);
        }

        //第六种掉落东西 防护面罩掉落
        if (Datapool.me.DropSaveCoverPackageIndexList.Count > 0)
        {
            for (int i = 0; i < Datapool.me.DropSaveCoverPackageIndexList.Count; i++)
            {
                var d = Datapool.me.GetPackageItemData(E_PackageType.safecover, Datapool.me.DropSaveCoverPackageIndexList[i]);
                CreateItem().InitEquiment(E_DropItemType.equiment, d);
                Startup.me.UI_Equipment.NewSaveCover.SetActive(true);
            }
            Startup.me.NewEquimentIcon.SetActive(true);
        }

        //第七种掉落东西 背心掉落
        if (Datapool.me.DropClosingPackageIndexList.Count > 0)
        {
            for (int i = 0; i < Datapool.me.DropClosingPackageIndexList.Count; i++)
            {
                var d = Datapool.me.GetPackageItemData(E_PackageType.clothing, Datapool.me.DropClosingPackageIndexList[i]);
                CreateItem().InitEquiment(E_DropItemType.equiment, d);
                Startup.me.UI_Equipment.NewClothingIcon.SetActive(true);
            }
            Startup.me.NewEquimentIcon.SetActive(true);
        }

        //第八种掉落东西 宝石掉落
        if (Datapool.me.DropStonePackageIndexList.Count > 0)
        {
            for (int i = 0; i < Datapool.me.DropStonePackageIndexList.Count; i++)
            {
                var d = Datapool.me.GetPackageItemData(E_PackageType.stone, Datapool.me.DropStonePackageIndexList[i]);
                // Stone drops switch on no "new" markers.
                CreateItem().InitStone(E_DropItemType.stone, d);
            }
        }

        // Assumes three items per row plus two spare rows of 180 each. For example, 7 items gives
        // 7/3 = 2, so the height is (2+2)*180 = 720. DropItemList is not cleared here, so items
        // from earlier calls are counted too.
        int count = DropItemList.Count / 3;
        if (ScrollContent == null)
            return;
        ScrollContent.sizeDelta = new Vector2(ScrollContent.sizeDelta.x, (count + 2) * 180);
    }


    public BattleDropItem CreateItem()
    {
        // Loads the prefab from Contant.UIDropItemPath on every call and casts the clone to
        // GameObject.
        GameObject go = Instantiate(Resources.Load(Contant.UIDropItemPath)) as GameObject;
        go.transform.SetParent(ScrollContent.transform);
        createItem = go.GetComponent<BattleDropItem>();
        // The createItem field only ever refers to the most recently created item.
        DropItemList.Add(createItem);
        return createItem;
    }
}
