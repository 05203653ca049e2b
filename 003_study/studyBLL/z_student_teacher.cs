using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 师生关系: each student (uId) has at most one teacher (tId).
    /// </summary>
    public class z_student_teacher
    {
        /// <summary>whether the student has a teacher already</summary>
        public static bool IsSameRec(int uId)
        {
            return DbHelper.ScalarInt("select count(*) from z_student_teacher where uId=@0", uId) > 0;
        }

        /// <summary>takes the student from his teacher</summary>
        public static bool DeleteRec(int uId)
        {
            return DbHelper.Execute("delete from z_student_teacher where uId=@0", uId) > 0;
        }

        /// <summary>gives the student <paramref name="uId"/> the teacher <paramref name="tId"/></summary>
        public static bool Add(int uId, string uRealName, int tId, string tRealName)
        {
            return DbHelper.Execute("insert into z_student_teacher (uId, uRealName, tId, tRealName) values (@0, @1, @2, @3)", uId, uRealName, tId, tRealName) > 0;
        }

        /// <summary>the teacher's students (uId, uRealName)</summary>
        public static DataTable GetAllStu(int tId)
        {
            return DbHelper.Table("select uId, uRealName from z_student_teacher where tId=@0 order by uId", tId);
        }

        /// <summary>我的老师: one page of the student's teachers (uId, realName, uImgMin, uMood)</summary>
        public static DataSet getMyTeacher(int uId, int index, int size, ref int rows)
        {
            return page("st.tId", "st.uId", uId, index, size, ref rows);
        }

        /// <summary>我的学生: one page of the teacher's students (uId, realName, uImgMin, uMood)</summary>
        public static DataSet getMyStudent(int tId, int index, int size, ref int rows)
        {
            return page("st.uId", "st.tId", tId, index, size, ref rows);
        }

        private static DataSet page(string other, string self, int id, int index, int size, ref int rows)
        {
            string sql = "select u.uId, u.uRealName as realName, u.uImgMin, u.uMood from z_student_teacher st join z_userinfo u on u.uId=" + other + " where " + self + "=@0";
            return DbHelper.Page(sql, "u.uId", index, size, out rows, id).DataSet;
        }
    }
}
