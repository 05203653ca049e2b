/*
 * Lets a TeacherAssistant register a new user or edit an existing one in the current company.
 * Page_Load redirects other roles, fills the department list, and with a uid in the query loads
 * that user and relabels the submit button " 修改". uSubmit_ServerClick uses that label to choose
 * between update and insert. An insert runs only when the teacher count check passes. A new
 * Teacher also gets an FTP account through studyBLL.ServU and a courseware folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using studyBLL.command;
using studyBLL;

namespace study.User
{
    public class uRegister_Teacher : pageWeb
    {
        protected HtmlForm uForm;
        protected HtmlGenericControl tea;
        protected HtmlGenericControl teaImage;
        protected HtmlSelect bgRole;
        protected HtmlInputText uName;
        protected HtmlInputPassword uPwd;
        protected HtmlInputPassword uPwdOk;
        protected DropDownList DropDownList1;
        protected HtmlInputText uRealName;
        protected HtmlInputRadioButton man;
        protected HtmlInputRadioButton woman;
        protected HtmlInputText uAge;
        protected HtmlInputText uPhone;
        protected HtmlInputSubmit uSubmit;
        protected HtmlInputHidden bgMsgs;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The role check sits before the IsPostBack test, so it also guards every postback,
            // including submits.
            if (UserRoleId != (int)Role.TeacherAssistant)
                Response.Redirect("../Initial/myHome.aspx");
            if (Page.IsPostBack) return;

            getSection(UserCompanyId);

            // The query key is lowercase "uid"; the same key is read again in uSubmit_ServerClick
            // on update.
            if (Request.QueryString["uid"] != null)
            {
                // On first load the button still has its default label, so the user is loaded;
                // GetUpdateData then sets the " 修改" label itself.
                if (uSubmit.Value.ToString() != " 修改")
                {
                    GetUpdateData(int.Parse(Request.QueryString["uid"].ToString()));
                }
            }
        }

        #region 创建文件夹
        /// <summary>
        /// Builds the per-user folder under coursewareRar. With uId "15" the default branch gives
        /// coursewareRar + "15\". When coursewarePathType is "2" it uses "15/" mapped through
        /// Server.MapPath. The folder is created only if it does not already exist.
        /// </summary>
        private void createFile(string uId)
        {
            string Qpath = uId.ToString() + "\\";
            string Cpath = pageWeb.coursewareRar + Qpath;
            if (pageWeb.coursewarePathType.Equals("2"))
            {
                Qpath = uId.ToString() + "/";
                Cpath = Server.MapPath(pageWeb.coursewareRar + Qpath);
            }
            bool IsExists = System.IO.Directory.Exists(Cpath);
            if (!IsExists)
            {
                System.IO.Directory.CreateDirectory(Cpath);
            }
        }
        #endregion

        private void getSection(int companyId)
        {
            DataTable st = z_section.getSection(companyId, "");
            // A user needs a department, so with no sections for the company the page sends the
            // user to addSection instead of showing the form.
            if (st.Rows.Count > 0)
            {
                DropDownList1.DataSource = st;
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
        /// <summary>
        /// Switches the form to edit mode by disabling the user name, changing heading and
        /// background, and filling fields from the stored record. If several rows come back, the
        /// last one wins. The stored password is decrypted with SystemKeys and put into both
        /// password boxes.
        /// </summary>
        private void GetUpdateData(int uid)
        {
            uName.Disabled = true;
            tea.InnerHtml = "老师修改";
            teaImage.Style.Value="background: url(../images/background/teaModify.gif) no-repeat;";
            DataSet ds = z_userinfo.getUserInfoByUid(uid, UserCompanyId);
            DataTable dt = ds.Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                bgRole.Value = row["rId"].ToString();
                uName.Value = row["uName"].ToString();
                string pwd = util.MD5Decrypt(row["uPwd"].ToString(), SystemKeys);
                uPwd.Value = pwd;
                uPwdOk.Value = pwd;
                uRealName.Value = row["uRealName"].ToString();
                DropDownList1.SelectedValue = row["sId"].ToString();
                // Any uSex other than 女 checks the man button.
                if (row["uSex"].ToString().Equals("女"))
                {
                    woman.Checked = true;
                }
                else
                {
                    man.Checked = true;
                }
                // uAge holds a date and is reformatted as yyyy-MM-dd; Convert.ToDateTime throws if
                // the stored value cannot be parsed as a date.
                uAge.Value = Convert.ToDateTime(row["uAge"].ToString()).ToString("yyyy-MM-dd");
                uPhone.Value = row["uPhone"].ToString();
                uSubmit.Value = " 修改";
            }
        }
        /// <summary>
        /// Holds the limit message shown when checkRegisterCount refuses; it is cleared once the
        /// check passes.
        /// </summary>
        private string strMsg = "注册老师的人数已达到上限，请联系运营商。";
        protected void uSubmit_ServerClick(object sender, EventArgs e)
        {
            int roleId =util.toInt(bgRole.Value.ToString()); //所属角色
            string uName1 = uName.Value.ToString().Trim(); //用户名

            string uPwd1 = uPwd.Value.ToString().Trim(); //密码
            // Keeps the trimmed plain password before encryption; getUserId and the FTP account
            // use this copy. The confirm box uPwdOk is not read here.
            string uPwdOk1 = uPwd1;
            uPwd1 = util.MD5Encrypt(uPwd1, SystemKeys);

            string uRealName1 = uRealName.Value.ToString().Trim(); //姓名
            int sId = util.toInt(DropDownList1.SelectedValue.ToString());//部门
            string sectionName = DropDownList1.SelectedItem.Text.ToString();
            string uSex = ""; //性别
            // If neither radio is checked uSex stays empty; man is tested last, so it wins if both
            // are checked.
            if (woman.Checked == true)
            {
                uSex = "女";
            }
            if (man.Checked == true)
            {
                uSex = "男";
            }

            string uAge1 = uAge.Value.ToString().Trim(); //生日
            string uPhone1 = uPhone.Value.ToString().Trim(); //手机
            string regDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Trim removes the leading space of " 修改" set by GetUpdateData, so the comparison with
            // "修改" matches in edit mode.
            if (uSubmit.Value.ToString().Trim().Equals("修改"))
            {
                // The uid comes from the query string; int.Parse throws if it is missing or not
                // numeric.
                int uid = int.Parse(Request.QueryString["uid"].ToString());
                int count = z_userinfo.updateUserInfo(uName1, uPwd1, uRealName1, uSex, uAge1, uPhone1, uid, sId, sectionName, UserCompanyId);
                if (count > 0)
                {
                    bgMsgs.Value = "更新成功!";
                }
            }
            else
            {
                //----------------判断注册老师数量-------------------------

                int index = z_userinfo.checkRegisterCount(UserCompanyId, (int)Role.Teacher);
                // Only a return value of 1 allows the insert. The count is checked for
                // Role.Teacher whatever role was chosen in bgRole.
                if (index == 1)
                {
                    strMsg = "";
                    if (z_userinfo.Insert(roleId,uName1, uPwd1, uRealName1, uSex, uAge1, uPhone1, "", UserCompanyId, sId, sectionName, regDate))
                    {
                        // Only Teacher accounts get the FTP account and courseware folder; other
                        // roles are just inserted.
                        if (roleId == (int)Role.Teacher)
                        {
                            #region 开户
                            string uId = z_userinfo.getUserId(uName1, uPwdOk1);
                            // The new user's id is looked up by name and plain password. It is
                            // then parsed with int.Parse for the last argument, so it must be a
                            // numeric string.
                            studyBLL.ServU.addFtp(uName1, uPwdOk1, 0, uId, 1, "2020-1-1", uId, -1, 102400, 102400, 1, 2097152000, 1, int.Parse(uId));
                            #endregion
                            #region 创建文件夹
                            createFile(uId);
                            #endregion
                        }
                        bgMsgs.Value = "注册成功";
                    }
                }
                else
                {
                    // Reached when the count check fails; strMsg still holds the limit message
                    // because it is cleared only in the success branch.
                    ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('" + strMsg + "')</script>");
                }
            }
        }
    }
}
