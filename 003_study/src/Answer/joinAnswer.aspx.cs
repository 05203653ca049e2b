/*
 * Runs a live Q&A room page that answers several query-string commands: entering, polling for
 * online users and messages, leaving, sending a message, and locking or unlocking the room. Room
 * ids arrive encrypted and are decrypted with util.MD5Decrypt and SystemKeys before the z_answers
 * and z_answers_msg calls. Entering and leaving render the normal page. Polling, sending and
 * locking write a short plain-text reply and end the response, so client script can call the page
 * for data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Text;
using System.IO;
namespace study.Answer
{
    public partial class joinAnswer : pageWeb
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Commands are handled only on a first GET; a postback does nothing here. More than
            // one branch can run in one request unless an earlier branch ends the response.
            if (IsPostBack)
                return;
            //进入聊天室
            if (Request.QueryString["a"] != null)
            {
                // The room id is kept in its encrypted form, the form the other commands on this
                // page expect, and bgMyUid gives page script the current user id.
                bgAId.Value = Request.QueryString["a"].ToString();//答疑标识
                bgMyUid.Value = UId.ToString();//用户编号
                string aId = util.MD5Decrypt(Request.QueryString["a"].ToString(), SystemKeys);
                int AId = util.toInt(aId);
                // Students never see the lock control, and the lock command below checks the role
                // again on its own.
                if (UserRoleId == (int)Role.Student)//如果不为老师  (学生进入聊天室则需要锁定的图片)
                    bgIsLock.Visible = false;
                inserUser(AId, UId, UserRealName, UserCompanyId);
            }
            if (Request.QueryString["strAid"] != null)
            {
                //动态刷新
                string aId = Request.QueryString["strAid"].ToString();
                // The polling id is passed still encrypted; getUser_NweMsg decrypts it itself.
                string str = getUser_NweMsg(aId, UId, UserCompanyId);
                Response.Write(str);
                // Flush sends the text written so far, then End stops the request so no page
                // markup follows the plain-text reply.
                Response.Flush();
                Response.Clear();
                Response.End();
            }
            if (Request.QueryString["exits"] != null)
            {
                //退出聊天室
                //退出聊天室标识【在线人列表设为0】
                string aId = util.MD5Decrypt(Request.QueryString["exits"].ToString(), SystemKeys);
                int AId = util.toInt(aId);
                exit_user(AId, UId, UserRealName,UserCompanyId);
            }
            if (Request["sendAId"] != null)
            {

                string aId = util.MD5Decrypt(Request["sendAId"].ToString(), SystemKeys);
                int AId = util.toInt(aId);
                // toUser must have the form id|name; for example 12|name gives toUId 12 and
                // toUReal name. Type and context pass unchanged to the message store.
                int type = util.toInt(Request["type"].ToString());
                string[] user = Request["toUser"].ToString().Split('|');
                int toUId=util.toInt(user[0].ToString());
                string toUReal = user[1].ToString();
                string context = Request["context"].ToString();
                string str = sendMsg(AId, UId, UserRealName, toUId, toUReal, context, type);
                Response.Write(str);
                Response.Flush();
                Response.Clear();
                Response.End();
            }
            if (Request.QueryString["isLock"] != null)
            {
                //锁定聊天室
                string aId = util.MD5Decrypt(Request["lockAid"].ToString(), SystemKeys);
                int AId = util.toInt(aId);
                int lockType = util.toInt(Request.QueryString["isLock"].ToString());//0 解锁 非0 锁定
                // isLock is 0 to unlock and any other number to lock; students get "no" without
                // any call, other roles get the text from isLock.
                string strr = UserRoleId == (int)Role.Student ? "no" : isLock(AId, lockType, UserCompanyId);//学生不能锁定
                Response.Write(strr);
                Response.Flush();
                Response.Clear();
                Response.End();
            }
        }

        private void insertText(string v)
        {
            string filePath = Server.MapPath("/UserFile/Images/" + UId + "/a.txt");
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                sw.WriteLine(v);
                sw.WriteLine( DateTime.Now.ToLongTimeString());
                sw.Close();
            }
        }

        /// <summary>
        /// 锁定和解锁聊天室
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="type"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        private string isLock(int aId,int type,int companyId)
        {
            // Stays "no" unless the business call reports at least one affected row; the success
            // text then depends on whether type is 0 (unlock) or not.
            string strr = "no";
            int value = z_answers.isLockAnswers(aId, companyId, type);
            if (value>0)
            {
                if (type == 0)
                    strr = "解锁成功";
                else
                    strr = "答疑室锁定成功";
            }
            return strr;
        }

        /// <summary>
        /// 发送匿名或者实名信息
        /// </summary>
        /// <param name="aIds"></param>
        /// <param name="sendUid"></param>
        /// <param name="sendUreal"></param>
        /// <param name="toUid"></param>
        /// <param name="toReal"></param>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string sendMsg(int aIds,int sendUid, string sendUreal,int toUid, string toReal, string context,int type)
        {
            // Reports "ok" only for a positive count, otherwise "no"; the page writes this text
            // straight back to the caller.
            string strr = "no";
            int value = z_answers_msg.sendMsg(aIds,sendUid,sendUreal, toUid, toReal, context,type);
            if (value>0)
                strr = "ok";
            return strr;
        }

        /// <summary>
        /// 退出答疑室
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="uId"></param>
        /// <param name="uReal"></param>
        /// <param name="companyId"></param>
        private void exit_user( int aId, int uId,string uReal, int companyId)
        {
            // The count from the store is not checked, so leaving renders the page the same way
            // whatever it returns.
            int value = z_answers_msg.onExit_user(aId, uId, uReal, companyId);
           
        }


        /// <summary>
        /// 刷新到答疑室
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="uId"></param>
        /// <param name="uReal"></param>
        /// <param name="companyId"></param>
        private void inserUser(int aId,int uId,string uReal,int companyId)
        {
            int value = z_answers_msg.addUserAndMsg(aId, uId, uReal, companyId);
        }

        /// <summary>
        /// 刷新 所有在线用户和所有消息（标识表示）
        /// </summary>
        /// <param name="aId"></param>
        private string getUser_NweMsg(string aId,int uId, int companyId)
        {
            try
            {
                // Reply format: each online user as id,name; then #, then each message as
                // sender|receiver|text|type|id with rows written back to back. For example users
                // (5, x) and (7, y) with no messages give 5,x;7,y;#.
                string str = "no";
                aId = util.MD5Decrypt(aId, SystemKeys);
                int AId = util.toInt(aId);
                DataSet ds = z_answers_msg.getAllUserAndMsg(AId, uId, companyId);
                DataTable userTb = null;
                DataTable msgTb = null;
                // A null dataset leaves the reply as "no"; otherwise the user table must come
                // first and the message table second.
                if (ds != null)
                {
                    userTb = ds.Tables[0];//所有在线用户信息
                    msgTb = ds.Tables[1];
                    System.Text.StringBuilder sb = new StringBuilder();
                    foreach (DataRow row in userTb.Rows)
                    {
                        sb.Append(row["uId"].ToString() + "," + row["uReal"].ToString() + ";");
                    }
                    sb.Append("#");
                    foreach (DataRow row in msgTb.Rows)
                    {
                        sb.Append(row["send_uReal"].ToString() + "|" + row["receive_uReal"].ToString() + "|" + row["amComment"].ToString() + "|" + row["amType"].ToString() + "|" + row["amId"].ToString());
                    }
                    str = sb.ToString();
                }

                return str;
            }
            catch (Exception)
            {
                // Any failure while decrypting, reading or formatting gives "no", the same reply
                // as a null dataset.
                return "no";
            }
        }
    }
}
