/*
 * Role numbers, the same values as a user's rId and uRoleId.
 */
namespace studyBLL.command
{
    /// <summary>
    /// 角色
    /// </summary>
    public enum Role
    {
        Student = 1,
        Teacher = 2,
        TeacherAssistant = 3
    }
}
