using System;
using System.Data;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 个人首页
    /// </summary>
    public class z_Home
    {
        /// <summary>
        /// four one-row tables: Mess_count (the user's inbox), Cous_count (the open courses the user is assigned to or
        /// teaches), Fri_count (friends), Noti_count (the company's notices).
        /// </summary>
        public static DataSet getMyMessages(int companyId, int uId)
        {
            return DbHelper.Query("select count(*) as Mess_count from z_message_receive where receive_uId=@1; "
                + "select count(*) as Cous_count from z_course where companyId=@0 and cClose=0 and (uId=@1 or cId in (select cId from z_courseAssign where uId=@1)); "
                + "select count(*) as Fri_count from z_friend where uId=@1; "
                + "select count(*) as Noti_count from z_notify where cId=@0", companyId, uId);
        }

        /// <summary>
        /// role 1: the student's teachers (tId, tRealName); role 2: the teacher's students (uId, uRealName); role 3: the
        /// newest students of the company <paramref name="uId"/> (uId, uRealName); null for other roles.
        /// </summary>
        public static DataSet getMyStudent_Teacher(int uId, int role)
        {
            if (role == (int)Role.Student)
                return DbHelper.Query("select tId, tRealName from z_student_teacher where uId=@0 order by stId desc limit 10", uId);
            if (role == (int)Role.Teacher)
                return DbHelper.Query("select uId, uRealName from z_student_teacher where tId=@0 order by stId desc limit 10", uId);
            if (role == (int)Role.TeacherAssistant)
                return DbHelper.Query("select uId, uRealName from z_userinfo where cId=@0 and rId=1 order by uId desc limit 10", uId);
            return null;
        }
    }
}
