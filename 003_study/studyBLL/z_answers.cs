using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 答疑室: a company's question rooms; aType 0 is open, any other value locked.
    /// </summary>
    public class z_answers
    {
        /// <summary>a date the user typed, or null when it is none.</summary>
        private static object date(string text)
        {
            DateTime d;
            return DateTime.TryParse(text, out d) ? (object)d : null;
        }

        /// <summary>答疑室列表: page <paramref name="index"/> of the company's rooms, newest first; <paramref name="where"/> is SQL (" and aName like ...").</summary>
        public static DataTable getAnswers(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select aId, aName, uId, uReal, aStartTime, aEndTime, aType from z_answers where companyId=@0" + where,
                "aId desc", index, size, out rows, companyId);
        }

        public static DataTable getAnswersById(int aId, int companyId)
        {
            return DbHelper.Table("select aId, aName, uId, uReal, aStartTime, aEndTime, aType from z_answers where aId=@0 and companyId=@1", aId, companyId);
        }

        public static int addAnswers(string aName, int uId, string uReal, int companyId, string start, string end)
        {
            return DbHelper.Execute("insert into z_answers (aName, uId, uReal, companyId, aStartTime, aEndTime, aType, aDateTime) values (@0, @1, @2, @3, @4, @5, 0, @6)",
                aName, uId, uReal, companyId, date(start), date(end), DateTime.Now);
        }

        public static int updateAnswers(string aName, int companyId, string start, string end, int aId)
        {
            return DbHelper.Execute("update z_answers set aName=@0, aStartTime=@1, aEndTime=@2 where aId=@3 and companyId=@4",
                aName, date(start), date(end), aId, companyId);
        }

        /// <summary>删除答疑室, with its messages and its users.</summary>
        public static int deleAnswers(int aId, int companyId)
        {
            int rs = DbHelper.Execute("delete from z_answers where aId=@0 and companyId=@1", aId, companyId);
            if (rs > 0)
            {
                DbHelper.Execute("delete from z_answers_msg where aId=@0", aId);
                DbHelper.Execute("delete from z_answers_user where aId=@0", aId);
            }
            return rs;
        }

        /// <summary>锁定 (<paramref name="type"/> not 0) or 解锁 (0) the room.</summary>
        public static int isLockAnswers(int aId, int companyId, int type)
        {
            return DbHelper.Execute("update z_answers set aType=@0 where aId=@1 and companyId=@2", type, aId, companyId);
        }
    }
}
