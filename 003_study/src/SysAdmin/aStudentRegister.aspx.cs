/*
 * Lets a teaching assistant register a new student or edit an existing one. On first load it binds
 * the company's sections to DropDownList1. With a uid in the query string, it loads that user's
 * record into the form and relabels the button. On submit, the same uid chooses between
 * z_userinfo.updateUserInfo and, after a quota check, z_userinfo.Insert with the student role. The
 * password is saved with util.MD5Encrypt and shown again with util.MD5Decrypt, both using
 * pageWeb.SystemKeys.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;
using studyBLL.command;

namespace study.SysAdmin
{
    public partial class aStudentRegister : pageWeb
    {
        /// <summary>
        /// Fixed text put into the disabled name box before the record's own user name overwrites
        /// it.
        /// </summary>
        private const string strNameValue = "dkfjie4578sdfd92df15";
        /// <summary>
        /// Button label; "修改" makes sumit_ServerClick update instead of insert. The field resets on
        /// every request, so the submit handler recomputes it from the query string.
        /// </summary>
        private string strBtMsg = "确定";
        private string strMsg = "注册学生的人数已达到上限，请联系运营商。";
        /// <summary>
        /// Static and shared by all requests; new users are always inserted with the student role.
        /// </summary>
        private static int rid = (int)Role.Student;//默认1是学生角色
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the teaching-assistant role may use this page; every other role is sent home.
            if (UserRoleId != (int)Role.TeacherAssistant)
                Response.Redirect("../Initial/myHome.aspx");
            // Postbacks skip reloading, so a submit keeps what the user typed rather than the
            // stored record.
            if (IsPostBack) return;
            getSection(UserCompanyId);
            
            //获取修改用户信息
            if (Request.QueryString["uid"]!=null)
            {
                // int.Parse throws for a uid that is not a number.
                int uid=int.Parse(Request.QueryString["uid"].ToString().Trim());
                strBtMsg="修改";
                if(sumit.Value.ToString()=="修改")//如果点击了修改按钮
                {
                    return;
                }
                GetUpdateData(uid);

            }
        }

        /// 用于修改信息之前，取出该用户以前的信息
        private void GetUpdateData(int uid)
        {
            // The name box is disabled in edit mode so the login name stays as stored.
            uName.Disabled = true;
            uName.Value = strNameValue;

            stu.InnerHtml = "学生修改";
            stuImage.Style.Value = "background: url(../images/background/stuModify.gif) no-repeat;";

            DataTable dt = z_userinfo.getUserInfoByUid(uid, UserCompanyId).Tables[0];
            // When no row comes back, the form keeps the fixed name text; with several rows, the
            // last row's values win.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                uName.Value = dt.Rows[j]["uName"].ToString();
                // Decrypts with the same key that sumit_ServerClick encrypts with, so both
                // password boxes show the plain password for editing.
                string pwd = util.MD5Decrypt(dt.Rows[j]["uPwd"].ToString(), pageWeb.SystemKeys);
                stuPwd.Value = pwd;
                stuPwdOk.Value = pwd;
                
                stuRealName.Value = dt.Rows[j]["uRealName"].ToString();               
                // The dropdown is already bound because getSection runs before GetUpdateData in
                // Page_Load.
                DropDownList1.SelectedValue = dt.Rows[j]["sId"].ToString();              
                // Any value other than "女" checks the man button.
                if (dt.Rows[j]["uSex"].ToString().Equals("女"))
                {
                    woman.Checked = true;
                }
                else
                {
                    man.Checked = true;
                }
                // uAge holds a date and is shown as yyyy-MM-dd, e.g. 2001-03-05 00:00:00 becomes
                // 2001-03-05.
                stuAge.Value = DateTime.Parse(dt.Rows[j]["uAge"].ToString()).ToString("yyyy-MM-dd");
                stuPhone.Value = dt.Rows[j]["uPhone"].ToString();
            }
        }

        /// 取出Section的名字
        private void getSection(int companyId)
        {
            DataTable dt = z_section.getSection(companyId, "");
           
                // A student must be placed in a section, so a company with no sections is sent to
                // the page that adds one.
                if (dt.Rows.Count > 0)
                {
                    DropDownList1.DataSource = dt;
                    DropDownList1.DataTextField = "sName";
                    DropDownList1.DataValueField = "sId";
                    DropDownList1.DataBind();
                }
                else
                {
                    util.alert(this, "请先增加部门后再增加用户");
                    Response.Redirect("/Department/addSection.aspx");
                }
          
        }
        protected void sumit_ServerClick(object sender, EventArgs e)
        {
            string uname = uName.Value.ToString().Trim();
            string upwd = stuPwd.Value.ToString().Trim();
            // Encrypted before both the update and the insert path, with the key GetUpdateData
            // decrypts with.
            upwd = util.MD5Encrypt(upwd, pageWeb.SystemKeys);

            string urealname = stuRealName.Value.ToString().Trim();
            int sid = util.toInt(DropDownList1.SelectedValue.ToString());
            string sname = DropDownList1.SelectedItem.Text.ToString();
            string usex = "";
            // If neither radio button is checked, usex stays empty; man is tested last, so it wins
            // if both were set.
            if (woman.Checked == true)
            {
                usex = "女";
            }
            if (man.Checked == true)
            {
                usex = "男";
            }             
            string uage = stuAge.Value.ToString().Trim();

            string uphone = stuPhone.Value.ToString().Trim();

            string rtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // strBtMsg is a fresh field on this postback, so edit mode is decided again from uid.
            if (Request.QueryString["uid"] != null)
                strBtMsg = "修改";
            if (strBtMsg.Equals("修改"))
            {
                int uid = int.Parse(Request.QueryString["uid"].ToString().Trim());
                int count2 = z_userinfo.updateUserInfo(uname, upwd, urealname, usex, uage, uphone, uid, sid, sname, UserCompanyId);
                if(count2>0)
                {
                    bgMsgs.Value = "更改成功！";
                }
            }
            else
            {

                // Only a result of 1 allows the insert; any other value shows the limit message in
                // strMsg.
                int count = z_userinfo.checkRegisterCount(UserCompanyId, (int)Role.Student);
                if (count == 1)
                {
                    // rid is always the student role, and rtime is the current time as yyyy-MM-dd
                    // HH:mm:ss.
                    if (z_userinfo.Insert(rid, uname, upwd, urealname, usex, uage, uphone,"", UserCompanyId, sid, sname, rtime))
                    {
                        bgMsgs.Value ="注册成功！";
                    }
                }
                else
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('" + strMsg + "');</script>");
                }
            }


        }
      
    }

}
