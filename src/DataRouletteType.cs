/// <summary>
/// Values start at 1 and GameBrain casts DataRoulette.rouletteType to this enum, so 0 matches no
/// member.
/// </summary>
public enum DataRouletteType
{
    Gold = 1,
    Diamond,
    Props,
    Partner,
    Equip,
}
