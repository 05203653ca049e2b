using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 资料共享
    /// </summary>
    public class z_share
    {
        /// <summary>增加资料: <paramref name="url"/> the file's site path, <paramref name="size"/> as shown ("12 KB").</summary>
        public static int addShare(string title, string url, int companyId, string size, string time)
        {
            return DbHelper.Execute("insert into z_share (sTitle, sUrl, cId, sSize, sCount, sDateTime) values (@0, @1, @2, @3, 0, @4)",
                title, url, companyId, size, DateTime.Parse(time));
        }

        /// <summary>公司的资料, newest first: one page and the number of rows in all.</summary>
        public static DataTable getShare(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_share where cId=@0" + where, "sId desc", index, size, out rows, companyId);
        }

        /// <summary>资料的地址, "" when there is none.</summary>
        public static string getUrl(int companyId, int sId)
        {
            return (DbHelper.Scalar("select sUrl from z_share where sId=@0 and cId=@1", sId, companyId) ?? "").ToString();
        }

        /// <summary>下载次数加一</summary>
        public static int updateCount(int companyId, int sId)
        {
            return DbHelper.Execute("update z_share set sCount=sCount+1 where sId=@0 and cId=@1", sId, companyId);
        }

        /// <summary>删除资料</summary>
        public static int deleShareById(int companyId, int sId)
        {
            return DbHelper.Execute("delete from z_share where sId=@0 and cId=@1", sId, companyId);
        }
    }
}
