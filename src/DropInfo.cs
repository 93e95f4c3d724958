/*
 * Holds one item drop: type, data id, part or equipment, quality, count.
 */
using UnityEngine;

public class DropInfo
{
    public E_DropType type = E_DropType.none;
    public int dataid;
    public EasyExcelGenerated.Part part;
    public EasyExcelGenerated.equipment equipment;
    public int Quality = 1;//物品品质
    public int number;//道具，材料类数量
}
