/// <summary>
/// 运营商
/// </summary>
public enum MOBILE
{
    CM = 0,  //移动
    UNI,     //联通
    CT,      //电信
}
