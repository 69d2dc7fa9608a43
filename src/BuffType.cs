public enum BuffType
{
    None = 0,		//不显示BUFF图标
    /// <summary>
    /// Shuxing, Wudi and ZeroCD take 1, 2 and 3 by position.
    /// </summary>
    Shuxing,	//属性BUFF
    Wudi,	//无敌BUFF
    ZeroCD,	//技能CD
}
