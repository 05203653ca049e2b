/*
 * Composes a short message to a friend. On first load it fills in the recipient id and decoded
 * name from the uId and uName query values. It also fills bgDiv with the friend-list HTML from
 * z_friend, or with a notice when no friend is found. On submit, emoticon codes in the content
 * become image tags, and the message is stored through z_message.insertMymessage with a new GUID
 * id and the current time.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL.command;
using studyBLL;

namespace study.Message
{
	/// <summary>
	/// Summary description for mWriter.
	/// </summary>
	public class mWriter : pageWeb
	{
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlInputText bgFriend;
        protected HtmlInputHidden txt_userids;
        protected TextBox bgTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox bgContent;
        protected Button bgSubmit;
        protected Label bgMsg;
        protected HtmlGenericControl bgDiv;
        protected HtmlInputHidden bgMsgs;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;

            if (Request.QueryString["uId"] != null)
            {
                txt_userids.Value=Request.QueryString["uId"].ToString();
                // The name is URL-decoded because it arrives encoded in the query string.
                bgFriend.Value = System.Web.HttpUtility.UrlDecode(Request.QueryString["uName"].ToString());
            }           

            //获取好友关系
            getFriend(UId,UserRoleId);
        }

        //好友列表
        private void getFriend(int uId, int roleId) 
        {
            string fName = z_friend.getFriend(uId, roleId);

            if (String.IsNullOrEmpty(fName))
               fName = "<span style='color:red'>系统没有找到信息的接收对象。<br/>您可以通过增加好友后，便可发送短消息了。</span>";
            
            bgDiv.InnerHtml = fName;
        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            //data information
            string ruserId = txt_userids.Value.ToString();

            string ruser = bgFriend.Value.ToString();
            string title = bgTitle.Text.ToString();
            string content = bgContent.Text.ToString();

            // Without a recipient id nothing is sent and no message is shown.
            if (!string.IsNullOrEmpty(ruserId))
            {
                //处理表情内容
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\[em:\d+\:\]");
               
                if (r.IsMatch(content))
                {
                    System.Text.RegularExpressions.MatchCollection mc= r.Matches(content);
                    System.Text.RegularExpressions.Regex rs = new System.Text.RegularExpressions.Regex(@"\d+");
                    foreach (System.Text.RegularExpressions.Match m in mc)
                    {
                        // Takes the first run of digits in the code, so "[em:5:]" becomes an image
                        // pointing at expression/5.gif; Replace swaps every occurrence of that
                        // code at once.
                        System.Text.RegularExpressions.Match mi = rs.Match(m.Value);
                        content = content.Replace(m.Value, "<img src='../images/expression/" + mi.Value + ".gif'/>");
                    }
                }               

                string sendTime = DateTime.Now.ToString();
                // Each message gets a fresh GUID string as its id.
                string messageId = Guid.NewGuid().ToString();
                
                int isok = z_message.insertMymessage(messageId, UserCompanyId,UId, UserRealName,title, content, ruserId, ruser, 1, sendTime);

                if (isok > 0)
                {
                    bgMsgs.Value = "消息发送成功";
                }
            }
        }
    }
}
