/*
 * Reads and writes a user's bookmarks in the z_keep table, each method one parameterized DbHelper
 * statement whose result it hands back unchanged. Every read, update and delete matches the
 * owner's uId beside the key, so a kId that belongs to another user matches no row.
 */
using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 网络收藏: kType 0 精彩网页, 1 视频, 2 音乐, 3 站点, 4 相片, 5 我的秘密收藏
    /// </summary>
    public class z_keep
    {
        /// <summary>the user's bookmarks of the kind <paramref name="kType"/>, newest first.</summary>
        public static DataSet getKeepByUid(int uId, int kType)
        {
            return DbHelper.Query("select * from z_keep where uId=@0 and kType=@1 order by kId desc", uId, kType);
        }

        public static DataSet getKeepById(int kId, int uId)
        {
            return DbHelper.Query("select * from z_keep where kId=@0 and uId=@1", kId, uId);
        }

        public static int addKeep(string title, string url, int kType, int uId, string uRealName, string time)
        {
            // DateTime.Parse throws on text that is not a date, so nothing is inserted then.
            return DbHelper.Execute("insert into z_keep (kTitle, kUrl, kType, uId, uReal, kDate) values (@0, @1, @2, @3, @4, @5)",
                title, url, kType, uId, uRealName, DateTime.Parse(time));
        }

        public static int updateKeep(int kId, string title, string url, int kType, int uId)
        {
            // Placeholders follow argument order: @0 is kId and @4 is uId, even though they close
            // the statement.
            return DbHelper.Execute("update z_keep set kTitle=@1, kUrl=@2, kType=@3 where kId=@0 and uId=@4", kId, title, url, kType, uId);
        }

        public static int deleteKeep(int kId, int uId)
        {
            return DbHelper.Execute("delete from z_keep where kId=@0 and uId=@1", kId, uId);
        }
    }
}
