using System;
using System.Data;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 投票
    /// </summary>
    public class z_Vote
    {
        /// <summary>发起投票: <paramref name="maxCount"/> the answers one may pick, <paramref name="type"/> 1 single or 2 multiple choice; answers the new vote's id.</summary>
        public static int addVote(string title, string startTime, string endTime, int maxCount, int type, int uId, int companyId, string comment)
        {
            return DbHelper.Insert("insert into z_Vote (vTitle, vStartTime, vEndTime, vMaxCount, vType, userId, cId, vComment) values (@0, @1, @2, @3, @4, @5, @6, @7)",
                title, DateTime.Parse(startTime), DateTime.Parse(endTime), maxCount, type, uId, companyId, comment);
        }

        /// <summary>增加投票的一个答案</summary>
        public static int addSub_Vote(string title, int vId)
        {
            return DbHelper.Execute("insert into z_Vote_sub (vId, sTitle) values (@0, @1)", vId, title);
        }

        /// <summary>公司的投票, newest first, with the starter's uRealName and the number of voters (rows): one page and the number of rows in all.</summary>
        public static DataTable getVote(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select v.*, u.uRealName, (select count(distinct vu.uId) from z_Vote_user vu where vu.vId=v.vId) as \"rows\" "
                + "from z_Vote v left join z_userinfo u on u.uId=v.userId where v.cId=@0" + where, "vId desc", index, size, out rows, companyId);
        }

        /// <summary>删除投票 with its answers and votes.</summary>
        public static int deleVoteById(int companyId, int vId)
        {
            int i = DbHelper.Execute("delete from z_Vote where vId=@0 and cId=@1", vId, companyId);
            if (i > 0)
                DbHelper.Execute("delete from z_Vote_sub where vId=@0; delete from z_Vote_user where vId=@0", vId);
            return i;
        }

        /// <summary>
        /// 获取投票: table 0 the vote, table 1 its answers (sId, sTitle) with their votes (rows),
        /// table 2 the number of answers picked in all.
        /// </summary>
        public static DataSet getVoteById(int companyId, int vId)
        {
            return DbHelper.Query("select * from z_Vote where vId=@0 and cId=@1; "
                + "select s.sId, s.sTitle, (select count(*) from z_Vote_user vu where vu.sId=s.sId) as \"rows\" from z_Vote_sub s "
                + "where s.vId in (select vId from z_Vote where vId=@0 and cId=@1) order by s.sId; "
                + "select count(*) from z_Vote_user where vId=@0", vId, companyId);
        }

        /// <summary>the answers the user has picked in the vote (0 when not voted yet)</summary>
        public static int getMyVote_User(int vId, int uId)
        {
            return DbHelper.ScalarInt("select count(*) from z_Vote_user where vId=@0 and uId=@1", vId, uId);
        }

        /// <summary>投票: records the user's picked answers of the vote; answers their number, 0 when the user has voted before or the vote has ended.</summary>
        public static int addVote_User(int vId, int uId, string[] sIds)
        {
            if (getMyVote_User(vId, uId) > 0) return 0;
            if (DbHelper.ScalarInt("select count(*) from z_Vote where vId=@0 and vEndTime>=@1", vId, DateTime.Now) == 0) return 0;
            int count = 0;
            foreach (string sId in sIds)
            {
                int id = util.toInt(sId);
                count += DbHelper.Execute("insert into z_Vote_user (vId, sId, uId, vDateTime) select vId, sId, @2, @3 from z_Vote_sub where vId=@0 and sId=@1",
                    vId, id, uId, DateTime.Now);
            }
            return count;
        }
    }
}
