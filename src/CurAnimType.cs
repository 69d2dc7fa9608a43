public enum CurAnimType
{
	/// <summary>
	/// Skill is 0, so an unassigned CurAnimType reads as uncancellable Skill.
	/// </summary>
	Skill = 0,		//技能动画,不可取消
	Move = 1,		//移动动画，可取消
	Idle = 2,		//空闲动画,可取消
}
