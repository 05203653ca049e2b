/*
 * Registers a company or, when cId is in the query string, edits an existing one, using the same
 * form for both. A first load with cId fills the form from the stored record and changes the
 * submit button's text to the edit label. On submit, that label decides between updating the
 * record and adding a new one. A new company gets a fresh GUID register code, which is then used
 * to find its id, and a startup script sends the browser to the menu setup page with that id.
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

namespace studyWeb.SysAdmin
{
    /// <summary>
    /// 公司的公司注册
    /// </summary>
    public class aRegister : sysWeb
    {
        protected HtmlForm cForm;
        protected HtmlInputText cName;
        protected HtmlInputText cPhone;
        protected HtmlInputText cLinkMan;
        protected HtmlInputText cEmail;
        protected HtmlInputText cAddress;
        protected HtmlInputText cRigeTeach;
        protected HtmlInputText cRigeStudent;
        protected HtmlInputSubmit cSubmit;
        protected HtmlInputHidden bgMsgs;

        z_compayinfo companyinfo = new z_compayinfo();
        /// <summary>
        /// 页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //获取公司ID
                if (Request.QueryString["cId"] != null)
                {
                    // cId must be an integer, or int.Parse throws.
                    int id = int.Parse(Request.QueryString["cId"].ToString());
                    // The button text also serves as the mode flag: cSubmit_ServerClick reads it
                    // back after the postback.
                    this.cSubmit.Value = "修改";
                    getCompanyInfo(id);//根据公司ID获取公司的信息
                }
            }
        }

        //获取公司的信息
        private void getCompanyInfo(int cId)
        {
            DataTable data = z_compayinfo.getCompanyId(cId).Tables[0];
            // Each row overwrites the fields, so with several rows the last one wins. With no rows
            // the form stays empty.
            foreach (DataRow row in data.Rows)
            {
                cName.Value = row["cName"].ToString();
                cPhone.Value = row["cPhone"].ToString();
                cLinkMan.Value = row["cLinkMan"].ToString();
                cEmail.Value = row["cEmail"].ToString();
                cAddress.Value = row["cAddress"].ToString();
                cRigeTeach.Value = row["cRigeTeach"].ToString();
                cRigeStudent.Value = row["cRigeStudent"].ToString();
            }
        }

        //提交公司公司信息
        protected void cSubmit_ServerClick(object sender, EventArgs e)
        {
            string cname    = this.cName.Value.ToString().Trim();//获取公司的名称
            string cphone   = this.cPhone.Value.ToString().Trim();//联系电话
            string cLinkMan = this.cLinkMan.Value.ToString().Trim();//联系人
            string cEmail   = this.cEmail.Value.ToString().Trim();//邮箱
            string cAddress = this.cAddress.Value.ToString().Trim();//地址
            // util.toInt turns a blank or non-numeric capacity into 0.
            int cTeach      = util.toInt(this.cRigeTeach.Value.ToString().Trim());//老师的容量
            int cStudent    = util.toInt(this.cRigeStudent.Value.ToString().Trim());//学生注册容量
            //注册时间
            string cTime = DateTime.Now.ToString();
            //判断信息是否合格
            if (string.IsNullOrEmpty(cname) && string.IsNullOrEmpty(cphone))
            {

            }
            else
            {
                // The edit branch reads cId from the query string again, so it relies on the
                // posted URL still carrying it.
                if (this.cSubmit.Value.ToString().Equals("修改"))
                {
                    int cId = int.Parse(Request.QueryString["cId"].ToString());
                    z_compayinfo.updateCompanyById(cId, cname, cEmail, cphone, cAddress, cLinkMan, cTeach, cStudent);
                    this.bgMsgs.Value = "修改成功";
                }
                else
                {
                    //完成注册
                    string registerCode = Guid.NewGuid().ToString();
                    z_compayinfo.addCompany(cname, cEmail, cphone, cAddress, cLinkMan, cTeach, cStudent, registerCode,cTime);
                    int cId = z_compayinfo.getCompanyId(registerCode);
                    this.bgMsgs.Value = "注册成功";
                    // The startup script shows an alert and then navigates to aMenusSet.aspx,
                    // passing the new company's id as cid.
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('注册成功'); window.location='aMenusSet.aspx?cid=" + cId + "';</script>");
                }
            }
        }
    }
}
