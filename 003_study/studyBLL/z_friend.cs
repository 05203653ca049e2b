using System;
using System.Data;
using System.Text;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 好友: friends (z_friend), their groups (z_friendType; group 1 is the public group every user has) and friend requests (z_friendInvite)
    /// </summary>
    public class z_friend
    {
        /// <summary>写消息的接收对象: the user's friends as HTML to pick receivers from (selFriend(id, name)); "" when there is none.</summary>
        public static string getFriend(int uId, int roleId)
        {
            DataTable dt = DbHelper.Table("select distinct f.fuId, u.uRealName from z_friend f join z_userinfo u on u.uId=f.fuId where f.uId=@0 order by u.uRealName", uId);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<a href='###' onclick=\"selFriend(" + dr["fuId"] + ",'" + dr["uRealName"] + "')\">" + dr["uRealName"] + "</a> ");
            }
            return sb.ToString();
        }

        /// <summary>好友请求: the requests made to the user (iId, uId and uName of the asker, uImgMin, uContent, iDateTime).</summary>
        public static DataSet getFriendInviteInfo(int uId)
        {
            return DbHelper.Query("select i.iId, i.uId, i.uName, i.uContent, i.iDateTime, u.uImgMin from z_friendInvite i left join z_userinfo u on u.uId=i.uId where i.fuId=@0 order by i.iId desc", uId);
        }

        /// <summary>发送好友请求: <paramref name="uId"/> asks <paramref name="fuId"/>.</summary>
        public static int sendFriendInvite(int uId, string uRealName, int fuId, string fuName, string content, string time)
        {
            return DbHelper.Execute("insert into z_friendInvite (uId, uName, fuId, fuName, uContent, iDateTime) values (@0, @1, @2, @3, @4, @5)",
                uId, uRealName, fuId, fuName, content, DateTime.Parse(time));
        }

        /// <summary>删除好友请求</summary>
        public static int deleteFriendInviteInfo(int iId)
        {
            return DbHelper.Execute("delete from z_friendInvite where iId=@0", iId);
        }

        /// <summary>
        /// 加为好友: <paramref name="fuId"/> goes into <paramref name="uId"/>'s group <paramref name="ftId"/>, and <paramref name="uId"/>
        /// into <paramref name="fuId"/>'s public group; neither twice.
        /// </summary>
        public static int addFriend(int uId, int ftId, string uRealName, int fuId, string fuName, string time)
        {
            const string add = "insert into z_friend (uId, ftId, fuId, fuName, fDateTime) select @0, @1, @2, @3, @4 where not exists (select 1 from z_friend where uId=@0 and fuId=@2)";
            DateTime t = DateTime.Parse(time);
            return DbHelper.Execute(add, uId, ftId, fuId, fuName, t) + DbHelper.Execute(add, fuId, 1, uId, uRealName, t);
        }

        /// <summary>好友列表: one page of the user's friends, all of them (type "1") or those of the group <paramref name="ftId"/>.</summary>
        public static DataSet getFriendInfo(int uId, int ftId, string type, int pageSize, int pageIndex, ref int rows)
        {
            string sql = "select f.fId, f.ftId, u.uId, u.uRealName, u.uImgMin, u.uMood from z_friend f join z_userinfo u on u.uId=f.fuId where f.uId=@0";
            if (type == "1") return DbHelper.Page(sql, "fId", pageIndex, pageSize, out rows, uId).DataSet;
            return DbHelper.Page(sql + " and f.ftId=@1", "fId", pageIndex, pageSize, out rows, uId, ftId).DataSet;
        }

        /// <summary>删除好友: <paramref name="uId"/>'s friendship <paramref name="fId"/>.</summary>
        public static int deleteByFellow(int fId, int uId)
        {
            return DbHelper.Execute("delete from z_friend where fId=@0 and uId=@1", fId, uId);
        }

        /// <summary>修改好友分组: of <paramref name="uId"/>'s friendship <paramref name="fId"/>.</summary>
        public static int updateByFid(int fId, int ftId, int uId)
        {
            return DbHelper.Execute("update z_friend set ftId=@1 where fId=@0 and uId=@2", fId, ftId, uId);
        }

        /// <summary>按姓名查找</summary>
        public static DataSet getUserByName(string name)
        {
            return DbHelper.Query("select uId, uName, uRealName, uSex, uImgMin from z_userinfo where uRealName like '%' || @0 || '%' order by uId", name);
        }

        /// <summary>按账号查找</summary>
        public static DataSet getUserByAccount(string account)
        {
            return DbHelper.Query("select uId, uName, uRealName, uSex, uImgMin from z_userinfo where uName=@0", account);
        }

        /// <summary>好友分组: the public group, then the user's own (ftId, ftName).</summary>
        public static DataSet getFriendType(int uId)
        {
            return DbHelper.Query("select ftId, ftName from z_friendType where ftId=1 or uId=@0 order by ftId", uId);
        }

        /// <summary>the user's own groups, without the public one.</summary>
        public static DataSet getFriendTypeNoPublic(int uId)
        {
            return DbHelper.Query("select ftId, ftName from z_friendType where uId=@0 and ftId<>1 order by ftId", uId);
        }

        public static int addFriendType(int uId, string ftName)
        {
            return DbHelper.Execute("insert into z_friendType (uId, ftName) values (@0, @1)", uId, ftName);
        }

        /// <summary>修改分组: <paramref name="uId"/>'s own group; the public one stays.</summary>
        public static int updateFriendType(int ftId, string ftName, int uId)
        {
            return DbHelper.Execute("update z_friendType set ftName=@1 where ftId=@0 and ftId<>1 and uId=@2", ftId, ftName, uId);
        }

        /// <summary>删除分组: <paramref name="uId"/>'s own group; its friends go back to the public group.</summary>
        public static int deleteFriendType(int ftId, int uId)
        {
            return DbHelper.Execute("update z_friend set ftId=1 where ftId=@0 and ftId<>1 and uId=@1; delete from z_friendType where ftId=@0 and ftId<>1 and uId=@1", ftId, uId);
        }
    }
}
