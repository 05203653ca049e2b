/*
 * Shows the users with the teacher-assistant role who belong to the company named by "cId", as
 * enterprise administrators, and handles deleting one of them. Page_Load acts only on first load.
 * With "cId" it adds a button for creating an administrator and renders the list into strText;
 * with "uId" it deletes that user. The list is rendered before the delete runs. The hidden fields
 * bgMsgs and bgCId carry the outcome and the company back to client script.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Data;
using studyBLL.command;
using System.Text;
using System.Web;
using studyBLL;

namespace study.SysAdmin
{
	/// <summary>
	/// Summary description for aManagers.
	/// </summary>
	public class aManagers : sysWeb
	{
        protected HtmlForm form1;
        protected HtmlGenericControl bgButoons;
        protected studyWeb.Control.Page showdata;
        protected HtmlInputHidden bgMsgs;
        protected HtmlInputHidden bgCId;

        public string strText = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;

            string cId = "";

            if (Request.QueryString["cId"] != null)
            {
                cId = Request.QueryString["cId"].ToString();

                // int.Parse throws if "cId" is not numeric; the string form is kept in cId for the
                // delete step below.
                int companyId = int.Parse(cId);
                //新增加管理员
                bgButoons.InnerHtml = "<input id='Button1' type='button' value='新增企业管理员' class='rb1' style='width: 120px'  onclick='onLocation(" + companyId + ")' />";

                // The list is built here, before any deletion requested by "uId".
                getUserInfo(companyId);
            }

            if (Request.QueryString["uId"] != null)            
            {
                // When "cId" was absent, cId is still the empty string, and that is what
                // deleteUser receives.
                int uId = int.Parse(Request.QueryString["uId"].ToString());    
                //删除用户
                deleteUser(uId, cId);
            }

        }

        //删除用户
        private void deleteUser(int uId, string cid) 
        {
            //删除ftp账户
            int isok =  z_userinfo.DeleteRec(uId);
            // Called whether or not DeleteRec reported a deleted record.
            ServU.deleFtp(uId);  

            if (isok > 0)
            {
                bgMsgs.Value = "删除成功";

                // The company id is returned in bgCId only on success, together with the message.
                bgCId.Value = cid;
            }
        }

        //获取用户信息
        private void getUserInfo(int cId) 
        {
            // Only the first table is used, holding the company's users with the TeacherAssistant
            // role.
            DataTable dt = z_compayinfo.getCompanyByAdmin(cId, (int)Role.TeacherAssistant).Tables[0];

            StringBuilder sb = new StringBuilder();

            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow row in dt.Rows)
                {
                    // The uPwd value goes through util.MD5Decrypt with pageWeb.SystemKeys, and the
                    // result is shown, HTML-encoded, in its own column.
                    string pwd = util.MD5Decrypt(row["uPwd"].ToString(), pageWeb.SystemKeys);

                    // Each user becomes a run of fixed-width dd cells rather than a table row,
                    // numbered from 1.
                    sb.Append("<dd style='width:7.2%;'>"+i+"</dd>");
                    sb.Append("<dd style='width:23%;'>" + HttpUtility.HtmlEncode(row["uName"].ToString()) + "</dd>");
                    sb.Append("<dd style='width:10%;'>" + HttpUtility.HtmlEncode(pwd) + "</dd>");
                    sb.Append("<dd style='width:17%;'>" + HttpUtility.HtmlEncode(row["uRealName"].ToString()) + "</dd>");
                    sb.Append("<dd style='width:8%;'>" + row["uSex"].ToString() + "</dd>");
                    sb.Append("<dd style='width:12%;'>" + util.GetStandardDate(row["uDateTime"].ToString()) + "</dd>");

                    // The edit link passes both uId and cId; deletion goes through the client
                    // script deleteAdmin with the same two ids.
                    sb.Append("<dd style='width:21.9%;'><a href='aRegis_companyAdmin.aspx?uId="+row["uId"].ToString()+"&cId="+cId+"'>修改</a> | <a href='###' onclick=deleteAdmin("+row["uId"].ToString() +","+cId+")>删除</a></dd>");    

                    i++;
                }

            }
            else 
            {
                sb.Append("<dd style='width:40px;'></dd>");
                sb.Append("<dd style='width:180px;'>该企业暂没设定管理员</dd>");
            }

            strText = sb.ToString();

        }
	}
}
