/// <summary>
/// 角色的基础属性
/// </summary>
public class RoleBase
{
    public int Level;
}
