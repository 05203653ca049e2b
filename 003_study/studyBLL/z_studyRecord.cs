using System;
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
    }
}
