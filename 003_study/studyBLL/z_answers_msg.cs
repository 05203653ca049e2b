using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 答疑室的消息和在线用户: a message is public (amType 0) or private (1: only its sender and receiver see it);
    /// each user in a room has a row with auOnline (1 while in it) and auLastAmId, the last message sent to that user.
    /// </summary>
    public class z_answers_msg
    {
        /// <summary>进入答疑室: the user goes on the room's list, to be sent the messages from now on.</summary>
        public static int addUserAndMsg(int aId, int uId, string uReal, int companyId)
        {
            int last = DbHelper.ScalarInt("select max(amId) from z_answers_msg where aId=@0", aId);
            int rs = DbHelper.Execute("update z_answers_user set auOnline=1, uReal=@2, auLastAmId=@3 where aId=@0 and uId=@1", aId, uId, uReal, last);
            if (rs > 0) return rs;
            return DbHelper.Execute("insert into z_answers_user (aId, uId, uReal, companyId, auOnline, auLastAmId) values (@0, @1, @2, @3, 1, @4)",
                aId, uId, uReal, companyId, last);
        }

        /// <summary>退出答疑室: the user goes off the room's list.</summary>
        public static int onExit_user(int aId, int uId, string uReal, int companyId)
        {
            return DbHelper.Execute("update z_answers_user set auOnline=0 where aId=@0 and uId=@1 and companyId=@2", aId, uId, companyId);
        }

        public static int sendMsg(int aId, int sendUid, string sendUreal, int toUid, string toReal, string context, int type)
        {
            return DbHelper.Execute("insert into z_answers_msg (aId, send_uId, send_uReal, receive_uId, receive_uReal, amComment, amType, amDateTime) values (@0, @1, @2, @3, @4, @5, @6, @7)",
                aId, sendUid, sendUreal, toUid, toReal, context, type, DateTime.Now);
        }

        /// <summary>
        /// 刷新: the room's users online (uId, uReal), and the next message the user may see that has not been sent
        /// to the user yet (send_uReal, receive_uReal, amComment, amType, amId), one a call, which is then marked sent.
        /// </summary>
        public static DataSet getAllUserAndMsg(int aId, int uId, int companyId)
        {
            DataSet ds = DbHelper.Query("select uId, uReal from z_answers_user where aId=@0 and companyId=@2 and auOnline=1 order by uReal;" +
                " select m.amId, m.send_uReal, m.receive_uReal, m.amComment, m.amType from z_answers_msg m, z_answers_user u" +
                " where u.aId=@0 and u.uId=@1 and m.aId=@0 and m.amId>u.auLastAmId and (m.amType=0 or m.send_uId=@1 or m.receive_uId=@1) order by m.amId limit 1",
                aId, uId, companyId);
            if (ds.Tables[1].Rows.Count > 0)
                DbHelper.Execute("update z_answers_user set auLastAmId=@2 where aId=@0 and uId=@1", aId, uId, ds.Tables[1].Rows[0]["amId"]);
            return ds;
        }
    }
}
