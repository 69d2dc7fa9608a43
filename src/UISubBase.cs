using UnityEngine;

/// <summary>
/// 用于人物属性、英雄列表、技能、的子页签
/// </summary>
public class UISubBase : UIBase
{ 
    [HideInInspector]
    public UIBase parent;

    
}
