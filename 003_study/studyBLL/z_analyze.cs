using System;
using System.Data;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 学习统计: the figures of a user and of a company, counted from the other tables.
    /// </summary>
    public class z_analyze
    {
        /// <summary>
        /// 用户列表: page <paramref name="index"/> of the company's users that fit <paramref name="where"/> (SQL on z_userinfo,
        /// no alias): uId, uRealName, uSex, uAge, uLoginTime, rId.
        /// </summary>
        public static DataTable getUserInfo(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select uId, uRealName, uSex, uAge, uLoginTime, rId from z_userinfo where cId=@0" + where,
                "uId", index, size, out rows, companyId);
        }

        /// <summary>
        /// 个人统计, six one-row tables: course (a student's courses, else the courses the user opened), exam (the exams a
        /// student took, else the exams of the user's courses: study records of kind 3), vote (the votes the user took part in),
        /// friend, keep (bookmarks), contact.
        /// </summary>
        public static DataSet getAnalyze_ByUid(int uid, int role, int companyId)
        {
            string course = role == (int)Role.Student
                ? "select count(*) as course from z_courseAssign a join z_course c on c.cId=a.cId where a.uId=@0 and c.companyId=@1"
                : "select count(*) as course from z_course where uId=@0 and companyId=@1";
            string exam = role == (int)Role.Student
                ? "select count(*) as exam from z_studyRecord where uId=@0 and companyId=@1 and stType=3"
                : "select count(distinct sr.cId) as exam from z_studyRecord sr join z_course c on c.cId=sr.cId where c.uId=@0 and sr.companyId=@1 and sr.stType=3";
            return DbHelper.Query(course + "; " + exam + "; "
                + "select count(distinct vu.vId) as vote from z_Vote_user vu join z_Vote v on v.vId=vu.vId where vu.uId=@0 and v.cId=@1; "
                + "select count(*) as friend from z_friend where uId=@0; "
                + "select count(*) as keep from z_keep where uId=@0; "
                + "select count(*) as contact from z_contact where uId=@0", uid, companyId);
        }

        /// <summary>
        /// 系统统计, eight one-row tables of the company: course, arrange (the courses assigned to users), share, exam (the
        /// exams taken: study records of kind 3), stu (students), tea (teachers), vote, notify.
        /// </summary>
        public static DataSet getSysAnalyze(int companyId)
        {
            return DbHelper.Query("select count(*) as course from z_course where companyId=@0; "
                + "select count(distinct a.cId) as arrange from z_courseAssign a join z_course c on c.cId=a.cId where c.companyId=@0; "
                + "select count(*) as share from z_share where cId=@0; "
                + "select count(distinct cId) as exam from z_studyRecord where companyId=@0 and stType=3; "
                + "select count(*) as stu from z_userinfo where cId=@0 and rId=1; "
                + "select count(*) as tea from z_userinfo where cId=@0 and rId=2; "
                + "select count(*) as vote from z_Vote where cId=@0; "
                + "select count(*) as notify from z_notify where cId=@0", companyId);
        }
    }
}
