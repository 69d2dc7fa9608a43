using UnityEngine;

public enum CaiLiaoSmallType   //材料的子类型
{
    /// <summary>
    /// ExpDrag is 0, so an unassigned sub-type reads as ExpDrag.
    /// </summary>
    ExpDrag = 0,  //经验药水
    EquipStone = 1,  //装备材料
}
