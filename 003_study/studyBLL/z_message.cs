using System;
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
    }
}
