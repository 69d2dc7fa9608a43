public enum FBType
{
    Main = 1,   //主线副本
    Activity,   //活动副本
}
