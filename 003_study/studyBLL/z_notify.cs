/*
 * Keeps a company's notices in z_notify through DbHelper: added, read for editing or viewing,
 * updated, paged and deleted, each by one parameterized statement.
 */
using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 通告
    /// </summary>
    public class z_notify
    {
        /// <summary>增加通告: answers the rows added.</summary>
        public static int Insert(int companyId, string title, string content, string time, int uId, string uRealName)
        {
            return DbHelper.Execute("insert into z_notify (cId, nTitle, nContent, nDateTime, uId, uRealName) values (@0, @1, @2, @3, @4, @5)",
                companyId, title, content, DateTime.Parse(time), uId, uRealName);
        }

        /// <summary>修改时获取通告: nTitle, nContent.</summary>
        public static DataTable GetUpdateData(int nId)
        {
            return DbHelper.Table("select nTitle, nContent from z_notify where nId=@0", nId);
        }

        /// <summary>修改通告</summary>
        public static bool UpdateData(string title, string content, int nId)
        {
            // True when at least one row was updated; an nId with no notice gives false.
            return DbHelper.Execute("update z_notify set nTitle=@0, nContent=@1 where nId=@2", title, content, nId) > 0;
        }

        /// <summary>公司的通告, newest first: one page and the number of rows in all.</summary>
        public static DataTable GetAllNotifys(int pageSize, ref int rows, int pageIndex, string where, int companyId)
        {
            // The caller's where text is appended after cId=@0 as written, so it must start with
            // its own connector, for example " and nTitle like '%a%'"; nId breaks ties between
            // notices of the same time, and rows receives the count of all matches.
            return DbHelper.Page("select nId, nTitle, nDateTime, uId, uRealName from z_notify where cId=@0" + where,
                "nDateTime desc, nId desc", pageIndex, pageSize, out rows, companyId);
        }

        /// <summary>删除通告</summary>
        public static bool DeleteRec(int nId, int companyId)
        {
            // Needs both nId and the company, so another company's notice gives false.
            return DbHelper.Execute("delete from z_notify where nId=@0 and cId=@1", nId, companyId) > 0;
        }

        /// <summary>查看通告</summary>
        public static DataSet getNotifyById(int nId)
        {
            return DbHelper.Query("select * from z_notify where nId=@0", nId);
        }
    }
}
