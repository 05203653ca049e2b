using System;
using System.Data;
using System.Text;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 短消息
    /// </summary>
    public class z_message
    {
        /// <summary>
        /// 发送短消息: stores the message and one inbox row for each receiver of the comma lists
        /// <paramref name="receiveIds"/> and <paramref name="receiveNames"/>; answers the number of receivers, 0 when there is none.
        /// </summary>
        public static int insertMymessage(string mId, int companyId, int uId, string uRealName, string title, string content,
            string receiveIds, string receiveNames, int type, string time)
        {
            string[] ids = (receiveIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] names = (receiveNames ?? "").Split(',');
            if (ids.Length == 0) return 0;
            DbHelper.Execute("insert into z_message (mId, cId, send_uId, send_uReal, mTitle, mContent, receive_uIds, receive_uReals, mType, mDateTime) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                mId, companyId, uId, uRealName, title, content, receiveIds, receiveNames, type, DateTime.Parse(time));
            for (int i = 0; i < ids.Length; i++)
            {
                DbHelper.Execute("insert into z_message_receive (mId, receive_uId, receive_uReal) values (@0, @1, @2)",
                    mId, int.Parse(ids[i].Trim()), i < names.Length ? names[i].Trim() : "");
            }
            return ids.Length;
        }

        /// <summary>收件箱: one page of the user's inbox as HTML rows; a message is opened by its number, deleted by its inbox row.</summary>
        public static string getMyMessageRecevie(int uId, int pageIndex, int pageSize, ref int rows)
        {
            DataTable dt = DbHelper.Page("select r.rId, m.rowid as mNo, m.send_uId, m.send_uReal, m.mTitle, m.mDateTime from z_message_receive r join z_message m on m.mId=r.mId where r.receive_uId=@0",
                "mDateTime desc, rId desc", pageIndex, pageSize, out rows, uId);
            StringBuilder sb = new StringBuilder("<table class='booklist' width='100%'><tr><th>发件人</th><th>标题</th><th>时间</th><th>操作</th></tr>");
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<tr><td><a href='../User/uMain.aspx?uId=" + dr["send_uId"] + "'>" + dr["send_uReal"] + "</a></td>");
                sb.Append("<td><a href='mView.aspx?mId=" + dr["mNo"] + "&type=1'>" + dr["mTitle"] + "</a></td>");
                sb.Append("<td>" + util.GetStandardDateTime(dr["mDateTime"].ToString()) + "</td>");
                sb.Append("<td><a href='Default.aspx?mId=" + dr["rId"] + "' onclick=\"return confirm('确定删除此消息吗？')\">删除</a></td></tr>");
            }
            if (dt.Rows.Count == 0) sb.Append("<tr><td colspan='4' style='color:red'>暂无消息</td></tr>");
            return sb.Append("</table>").ToString();
        }

        /// <summary>从收件箱删除: drops <paramref name="uId"/>'s inbox row <paramref name="rId"/>; the sender and the other receivers keep the message.</summary>
        public static int deleMyMessage(int rId, int uId)
        {
            return DbHelper.Execute("delete from z_message_receive where rId=@0 and receive_uId=@1", rId, uId);
        }

        /// <summary>发件箱: one page of the messages the user sent and has not deleted, as HTML rows.</summary>
        public static string getMymessageSend(int uId, int pageIndex, int pageSize, ref int rows)
        {
            DataTable dt = DbHelper.Page("select rowid as mNo, receive_uReals, mTitle, mDateTime from z_message where send_uId=@0 and send_del=0",
                "mDateTime desc, mNo desc", pageIndex, pageSize, out rows, uId);
            StringBuilder sb = new StringBuilder("<table class='booklist' width='100%'><tr><th>收件人</th><th>标题</th><th>时间</th><th>操作</th></tr>");
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<tr><td>" + dr["receive_uReals"] + "</td>");
                sb.Append("<td><a href='mView.aspx?mId=" + dr["mNo"] + "&type=2'>" + dr["mTitle"] + "</a></td>");
                sb.Append("<td>" + util.GetStandardDateTime(dr["mDateTime"].ToString()) + "</td>");
                sb.Append("<td><a href='mSendBox.aspx?mId=" + dr["mNo"] + "' onclick=\"return confirm('确定删除此消息吗？')\">删除</a></td></tr>");
            }
            if (dt.Rows.Count == 0) sb.Append("<tr><td colspan='4' style='color:red'>暂无消息</td></tr>");
            return sb.Append("</table>").ToString();
        }

        /// <summary>从发件箱删除: the message <paramref name="mNo"/> leaves its sender <paramref name="uId"/>'s outbox; its receivers keep it.</summary>
        public static int deleSendMess(int mNo, int uId)
        {
            return DbHelper.Execute("update z_message set send_del=1 where rowid=@0 and send_uId=@1", mNo, uId);
        }

        /// <summary>
        /// 查看消息: the message <paramref name="mNo"/> as HTML, with its sender when opened from the inbox (type 1), else with its receivers;
        /// only to its sender and its receivers <paramref name="uId"/>.
        /// </summary>
        public static string getMessByMid(int mNo, int type, string userPath, int uId)
        {
            DataTable dt = DbHelper.Table("select m.*, u.uImgMin from z_message m left join z_userinfo u on u.uId=m.send_uId where m.rowid=@0 and (m.send_uId=@1 or m.mId in (select mId from z_message_receive where receive_uId=@1))", mNo, uId);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<div class='dxx_mr'><h3>" + dr["mTitle"] + "</h3><p>");
                if (type == 1)
                    sb.Append("<a href='../User/uMain.aspx?uId=" + dr["send_uId"] + "'><img src='" + userPath + dr["uImgMin"] + "' width='50' height='50' /></a> 发件人：" + dr["send_uReal"]);
                else
                    sb.Append("收件人：" + dr["receive_uReals"]);
                sb.Append(" <span class='c9'>" + util.GetStandardDateTime(dr["mDateTime"].ToString()) + "</span></p>");
                sb.Append("<div class='dxx_mr4'>" + dr["mContent"] + "</div></div>");
            }
            if (dt.Rows.Count == 0) sb.Append("<div class='dxx_mr'>该消息不存在</div>");
            return sb.ToString();
        }

        /// <summary>消息回复: the replies to the message <paramref name="mNo"/> as HTML, oldest first; only to its sender and its receivers <paramref name="uId"/>.</summary>
        public static string getMessageBack(int mNo, string userPath, int uId)
        {
            DataTable dt = DbHelper.Table("select b.*, u.uImgMin from z_message_back b left join z_userinfo u on u.uId=b.uId where b.mNo=@0 and b.mNo in (select rowid from z_message where send_uId=@1 or mId in (select mId from z_message_receive where receive_uId=@1)) order by b.bId", mNo, uId);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<div class='dxx_mr'><a href='../User/uMain.aspx?uId=" + dr["uId"] + "'><img src='" + userPath + dr["uImgMin"] + "' width='30' height='30' /></a> ");
                sb.Append(dr["uReal"] + " <span class='c9'>" + util.GetStandardDateTime(dr["bDateTime"].ToString()) + "</span>");
                sb.Append("<div class='dxx_mr4'>" + dr["bContent"] + "</div></div>");
            }
            return sb.ToString();
        }

        /// <summary>回复消息: by the message's sender or one of its receivers <paramref name="uId"/>.</summary>
        public static int addMessageBack(int companyId, int mNo, int uId, string uRealName, string content, string time)
        {
            return DbHelper.Execute("insert into z_message_back (mNo, cId, uId, uReal, bContent, bDateTime) select @0, @1, @2, @3, @4, @5 where @0 in (select rowid from z_message where send_uId=@2 or mId in (select mId from z_message_receive where receive_uId=@2))",
                mNo, companyId, uId, uRealName, content, DateTime.Parse(time));
        }
    }
}
