/*
 * Registers or edits a company administrator account, and also answers a name-availability check.
 * A first load with type=regisAdmin writes "1" and ends the response when the name lookup returns
 * false. A first load with cid and uId fills the form from the user record and switches the button
 * to the edit label. On submit, that label chooses between updating the user and inserting a new
 * one with the TeacherAssistant role. After an insert, an FTP account and a courseware folder
 * named by the new user id are created. Passwords go through util.MD5Encrypt, which is DES under a
 * key derived from pageWeb.SystemKeys, output as hex.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL;
using System.Configuration;
using studyBLL.command;
using System.IO;

namespace study.SysAdmin
{
    /// <summary>
    /// 公司的管理员注册表
    /// </summary>
    public class aRegis_companyAdmin : sysWeb
    {
        protected HtmlForm Form1;
        protected HtmlInputText uName;
        protected HtmlInputPassword uPwd;
        protected HtmlInputPassword uPwdOk;
        protected HtmlInputText uRealName;
        protected RadioButton RadioButton1;
        protected RadioButton RadioButton2;
        protected HtmlInputText uAge;
        protected HtmlInputText uPhone;
        protected HtmlInputSubmit uSubmit;
        protected HtmlInputHidden bgMsgs;
        protected HtmlInputHidden bgCId;

        //文件的根目录
        private string filePath = ConfigurationManager.AppSettings["userPath"].ToString();
        /// <summary>
        /// 页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //如果类型是验证，则验证本次是否被使用
                if (!string.IsNullOrEmpty(Request.QueryString["type"]))
                {
                    if (Request.QueryString["type"].ToString() == "regisAdmin")
                    {
                        // uName must be in the query string here, or ToString throws. Response.End
                        // stops the rest of the page after the "1" is written.
                        if (!z_userinfo.SelectcName(Request.QueryString["uName"].ToString()))
                        {
                            Response.Write("1");
                            Response.Flush();
                            Response.End();
                        }
                    }
                }
                //获取公司ID
                if (Request.QueryString["cid"] != null)
                {
                    //如果存在管理员
                    if (Request.QueryString["uId"] != null)
                    {
                        int uId = int.Parse(Request.QueryString["uId"].ToString());
                        this.uSubmit.Value = "修改";
                        getUserInfo(uId);//根据管理员ID获取管理员的信息

                    }
                }
            }
        }
        private static int cId = 0;
        private static int rId = 0;
        //获取管理员的的信息
        private void getUserInfo(int uId)
        {
            DataTable dtUserInfo = z_userinfo.GetRec(uId);
            if (dtUserInfo.Rows.Count > 0)
            {
                foreach (DataRow row in dtUserInfo.Rows)
                {
                    this.uName.Value = row["uName"].ToString();
                    this.uPwd.Value = row["uPwd"].ToString();
                    this.uPwdOk.Value = row["uPwd"].ToString();
                    this.uRealName.Value = row["uRealName"].ToString();
                    // Only the value "女" checks the second radio button. This code sets nothing
                    // for any other value.
                    if (row["uSex"].ToString().Equals("女"))
                        this.RadioButton2.Checked = true;
                    this.uAge.Value = row["uAge"].ToString();
                    this.uPhone.Value = row["uPhone"].ToString();
                }
            }
        }

        //创建课件文件夹
        private void createFile(string uId)
        {
            // In the default mode the folder path is built with a backslash under coursewareRar.
            // Mode "2" uses a forward slash and maps the virtual path to a physical one.
            string fileNameString = uId.ToString() + "\\";
            string tmpFileRar = pageWeb.coursewareRar + fileNameString;
            //如果文件获取是设置了主机映射
            if (pageWeb.coursewarePathType.Equals("2"))
            {
                fileNameString = uId.ToString() + "/";
                tmpFileRar = Server.MapPath(pageWeb.coursewareRar + fileNameString);
            }
            // An existing folder is left as it is.
            if (!Directory.Exists(tmpFileRar))
            {
                Directory.CreateDirectory(tmpFileRar);
            }
        }

        /// <summary>
        /// 提交管理员的添加
        /// </summary>
        protected void uSubmit_ServerClick(object sender, EventArgs e)
        {
            string uName = this.uName.Value.ToString().Trim();//管理员的用户
            string pwd = this.uPwd.Value.ToString().Trim();//管理员的密码
            string rName = this.uRealName.Value.ToString().Trim();//管理员的真实姓名
            string rSex = "男";//管理员的性别
            // The sex defaults to "男" unless the second radio button is checked.
            if (this.RadioButton2.Checked) rSex = "女";
            string rAge = this.uAge.Value.ToString();//管理员的年龄
            string rPhone = this.uPhone.Value.ToString().Trim();//管理员的电话
            string pwdOk = "";//管理员的确定密码
            //:进行赋值操作
            if (!string.IsNullOrEmpty(uName) || !string.IsNullOrEmpty(pwd))
            {
                if (this.uSubmit.Value.ToString().Equals("修改"))
                {
                    int uId = int.Parse(Request.QueryString["uId"].ToString());//管理员的ID
                    // The query-string lookup in ASP.NET ignores case, so "cId" here and "cid" in
                    // the insert branch find the same value.
                    int cid = int.Parse(Request.QueryString["cId"].ToString());//公司的ID
                    //将密码文本加密
                    pwdOk = util.MD5Encrypt(pwd, pageWeb.SystemKeys);
                    if (string.IsNullOrEmpty(pwd)) pwdOk = null;//没有输入密码则保留原密码
                    int rs = z_userinfo.updateUserInfo(uName, pwdOk, rName, rSex, rAge, rPhone, uId);
                    if (rs > 0)
                    {
                        bgMsgs.Value = "修改成功";
                        bgCId.Value = cid.ToString();
                    }
                }
                else
                {
                    int cid = int.Parse(Request.QueryString["cid"].ToString());//公司的ID
                    string date = DateTime.Now.ToString();
                    //将密码文本加密
                    pwdOk = util.MD5Encrypt(pwd, pageWeb.SystemKeys);
                    // The new account is stored with the TeacherAssistant role under company cid,
                    // with the current time as text.
                    bool flag = z_userinfo.Insert((int)Role.TeacherAssistant, uName, pwdOk,rName, rSex, rAge, rPhone, "", cid, date);
                    if (flag)
                    {
                       // The new user's id comes back as text. It is passed to the FTP call and
                       // names the courseware folder, and the FTP call also receives it parsed as
                       // an int.
                       string userId = z_userinfo.getUserId(uName,pwd);
                       //开通ftp处理
                       ServU.addFtp(uName, pwd, 0, userId, 1, "2020-1-1", userId, -1, 102400, 102400, 1, 2097152000, 1,int.Parse(userId));
                       createFile(userId);
                       bgMsgs.Value = "增加成功";
                       // bgCId returns the company id together with the success text.
                       bgCId.Value = cid.ToString();
                    }
                }

            }
        }

    }
}
