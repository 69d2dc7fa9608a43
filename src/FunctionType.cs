/// <summary>
/// UIRole 的功能页
/// </summary>
public enum FunctionType
{
    EquipStrength = 0,  //装备强化
    Skill,              //技能
    EquipJinjie,        //装备进阶
}
