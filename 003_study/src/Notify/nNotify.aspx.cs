/*
 * Adds or edits a notice, and only for TeacherAssistant users; anyone else is redirected to the
 * home page. On a first load, any query string switches the page into edit mode by changing the
 * heading, button text and background, and an "nid" parameter made of digits loads that notice's
 * title and content. On submit, the button text decides between inserting a new notice and
 * updating the one named by nid, and the outcome message goes into the hidden field bgMsgs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Text.RegularExpressions;

namespace study.Notify
{
    /// <summary>
    /// 添加通告
    /// </summary>
    public class nNotify : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl bgTitle;
        protected HtmlGenericControl bgNotify;
        protected TextBox nTitle;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected Button submit;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// 页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断角色的合理性
            if (UserRoleId != (int)Role.TeacherAssistant)
                Response.Redirect("../Initial/myHome.aspx");
            // Response.Redirect with one argument ends the response, so other roles never reach
            // the loading below.
            if (!IsPostBack)
            {
                GetData(); //获取数据
            }
        }

        //获取修改的信息
        private void GetData()
        {
            //获取公告的标题
            if (Request.QueryString.Count > 0)
            {
                // Any query parameter, even one other than nid, switches the captions to edit
                // mode.
                this.bgTitle.InnerText = "修改通告";
                this.submit.Text = "修改";
                this.bgNotify.Style.Value = "background: url(../images/background/nUpdateNotify.gif) no-repeat;";
                System.Collections.Specialized.NameValueCollection coll = Request.QueryString;
                String[] arr = coll.AllKeys;
                // The key scan only finds whether "nid" is present; the value itself is read
                // through Request.QueryString.
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] == "nid")
                    {
                        //获取通告Id
                        if (!string.IsNullOrEmpty(Request.QueryString["nid"]))
                        {
                            string nid = Request.QueryString["nid"].ToString();
                            //判断用户输入的信息是否合理
                            if (Regex.IsMatch(nid, @"\d+"))
                            {
                                //获取数据
                                DataTable dt = z_notify.GetUpdateData(int.Parse(nid));
                                //进行赋值
                                this.nTitle.Text = dt.Rows[0]["nTitle"].ToString();
                                // Loads the stored content into the editor so the user edits the
                                // existing text.
                                this.FCKeditor1.Value = dt.Rows[0]["nContent"].ToString();


                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 提交通知
        /// </summary>
        protected void submit_Click(object sender, EventArgs e)
        {

            // Title and content are trimmed, and if either ends up empty the click does nothing.
            string nTlt = this.nTitle.Text.Trim();
            string nCont = this.FCKeditor1.Value.Trim();
            string nTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (string.IsNullOrEmpty(nTlt) || string.IsNullOrEmpty(nCont)) return;
            // The button Text set by GetData is kept across the postback in view state, so a page
            // opened in edit mode takes the update path here.
            if (this.submit.Text.ToString().Equals("增加"))
            {
                int rs = z_notify.Insert(this.UserCompanyId, nTlt, nCont, nTime, this.UId, this.UserRealName);
                if (rs > 0)
                {
                    this.bgMsgs.Value = "增加成功";
                }
            }
            else
            {
                // The update path needs nid in the query string of the posted URL, which a
                // postback to the same address keeps.
                string nid = Request.QueryString["nid"].ToString();
                if (Regex.IsMatch(nid, @"\d+"))
                {
                    bool flag = z_notify.UpdateData(nTlt, nCont, int.Parse(nid));
                    if (flag)
                    {
                        this.bgMsgs.Value = "修改成功";
                    }
                }
            }
        }
    }
}
