public enum PlatformType
{
    /// <summary>
    /// Normal is 0 and the default of Global.Platform.
    /// </summary>
    Normal = 0,
    PT360,
    PTAnzhi,
    PTXiaomi,
}
