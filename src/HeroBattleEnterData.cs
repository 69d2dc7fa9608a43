/// <summary>
/// 参战英雄的数据
/// </summary>
public class HeroBattleEnterData
{
    public int m_Lv;
}
