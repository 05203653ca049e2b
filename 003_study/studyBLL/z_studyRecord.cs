using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 学习记录
    /// </summary>
    public class z_studyRecord
    {
        /// <summary>
        /// 添加学习记录: a user's first visit of a course of a kind (<paramref name="type"/>) adds a record; each later one counts up its stCount and time.
        /// </summary>
        public static int add_Record(int cId, string cName, int type, int uId, string uRealName, int roleId, int companyId)
        {
            int changed = DbHelper.Execute("update z_studyRecord set stCount=stCount+1, stTime=@3 where cId=@0 and stType=@1 and uId=@2",
                cId, type, uId, DateTime.Now);
            if (changed > 0) return changed;
            return DbHelper.Execute("insert into z_studyRecord (cId, cName, stType, uId, uReal, rId, companyId, stTime, stCount) values (@0, @1, @2, @3, @4, @5, @6, @7, 1)",
                cId, cName, type, uId, uRealName, roleId, companyId, DateTime.Now);
        }

        /// <summary>
        /// 学员列表: page <paramref name="index"/> of the company's users who have records that fit <paramref name="where"/>
        /// (SQL on the records, alias sr.): uId, uReal, uSex, uAge, uLoginTime.
        /// </summary>
        public static DataTable getStudy_UserInfo(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select us.uId, us.uRealName as uReal, us.uSex, us.uAge, us.uLoginTime from z_userinfo us" +
                " where us.uId in (select sr.uId from z_studyRecord sr where sr.companyId=@0" + where + ")", "us.uId", index, size, out rows, companyId);
        }

        /// <summary>学习记录: page <paramref name="index"/> of the company's records that fit <paramref name="where"/> (SQL), newest first.</summary>
        public static DataTable getStudyRecode(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select stId, cId, cName, stType, uId, uReal, stTime, stCount from z_studyRecord where companyId=@0" + where,
                "stTime desc, stId desc", index, size, out rows, companyId);
        }

        public static int deleRecord(int stId, int companyId)
        {
            return DbHelper.Execute("delete from z_studyRecord where stId=@0 and companyId=@1", stId, companyId);
        }
    }
}
