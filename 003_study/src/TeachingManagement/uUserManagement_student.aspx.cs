/*
 * Lets a teaching assistant list, search, filter and delete the student accounts of their own
 * company. Any other role is redirected home. On first load the page binds the department
 * dropdown, reads the page number, runs a delete when type=del comes with a uId, renders the
 * current page into builder and shows the pager if needed. The search button builds an extra
 * condition from the chosen mode and passes it to ShowRegisterStudent, which the first load calls
 * with an empty condition. Each row's links call page scripts with the user's uId.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using studyBLL;
using studyBLL.command;

namespace study.TeachingManagement
{
    public class uUserManagement_student : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlInputText findMeg;
        protected HtmlSelect findMode;
        protected HtmlSelect bgSection;
        protected Button but_submit;
        protected studyWeb.Control.Page showdata;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// GetAllRegisterUser sets rows through its ref parameter, and the pager reads it after
        /// that call.
        /// </summary>
        int indexPage = 0, sizePage = 10,rows;
        public StringBuilder builder;
        /// <summary>
        /// The role passed to GetAllRegisterUser, so the list holds only users with the Student
        /// role.
        /// </summary>
        static int rid = (int)Role.Student;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with just a URL ends the response, so nothing below runs for other
            // roles.
            if (UserRoleId != (int)Role.TeacherAssistant) Response.Redirect("../Initial/myHome.aspx");
            // None of this runs on a postback, so builder is filled then only if the search
            // handler sets it.
            if (!IsPostBack) 
            {
                //绑定部门
                getSection(UserCompanyId);
                if (!string.IsNullOrEmpty(Request.QueryString["page"]))
                {
                    string page = Request.QueryString["page"];
                    if (Regex.IsMatch(page, @"\d+"))
                    {
                        indexPage = int.Parse(page);
                    }
                }
                //删除操作
                if (!string.IsNullOrEmpty(Request["type"]) && !string.IsNullOrEmpty(Request["uId"]))
                {
                    if (Request["type"] == "del")
                    {
                        string uid = Request["uId"];
                        if (Regex.IsMatch(uid, @"\d+"))
                        { 
                            // DeleteRec also receives the company id. The success message is set
                            // only when it reports at least one affected row.
                            int res = z_userinfo.DeleteRec(int.Parse(uid), UserCompanyId);
                            if (res > 0) bgMsgs.Value = "删除成功";
                        }
                    }
                }
                builder = ShowRegisterStudent("");
                // This must follow ShowRegisterStudent, because that call is what fills rows.
                if (rows > sizePage) showdata.showPage(rows, indexPage, sizePage, "uUserManagement_student.aspx","");
            }
        }
        //绑定部门
        private void getSection(int companyId)
        {
            DataTable dt = z_section.getSection(companyId, "");
            // If the company has no departments, the dropdown is not bound and gets no placeholder
            // item.
            if (dt.Rows.Count > 0) 
            {
                bgSection.DataSource = dt;
                bgSection.DataTextField = "sName";
                bgSection.DataValueField = "sId";
                bgSection.DataBind();
                // The placeholder value "0" is what the search handler treats as no department
                // chosen.
                bgSection.Items.Insert(0, new ListItem("请选择", "0"));
                
            }
        }
        //获取注册学生信息
        private StringBuilder ShowRegisterStudent(string whereStr)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = z_userinfo.GetAllRegisterUser(sizePage, ref rows, indexPage,UserCompanyId,rid,whereStr);
            string uid = "";
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width:8%; _width:8%;' class='booklistTd'>" + (i + 1) + "</td>");
                    sb.Append("<td style='width:15%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dt.Rows[i]["uName"]) + "</td>");
                    sb.Append("<td style='width:15%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dt.Rows[i]["uRealName"]) + "</td>");
                    sb.Append("<td style='width:8%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dt.Rows[i]["uSex"]) + "</td>");
                    sb.Append("<td style='width:14%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dt.Rows[i]["sName"]) + "</td>");
                    sb.Append("<td style='width:12%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dt.Rows[i]["tRealName"]) + "</td>");

                    // A non-empty tId becomes an extra third argument to updateKeep. For uId 7,
                    // real name X and tId 3 the call is updateKeep(7,'X',3), and with no tId it is
                    // updateKeep(7,'X').
                    if (!string.IsNullOrEmpty(dt.Rows[i]["tId"].ToString()))
                    {
                        uid = "," + dt.Rows[i]["tId"].ToString();
                    }
                    else
                    {
                        uid = "";
                    }
                    // The name sits in a JavaScript string inside an HTML attribute.
                    // JavaScriptStringEncode escapes it for the script string, and HtmlEncode then
                    // encodes that result for the attribute, which is decoded as HTML first.
                    sb.Append("<td style='width:12%;' class='booklistTd'><a href='###' onclick=\"updateKeep(" + dt.Rows[i]["uId"] + ",'" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dt.Rows[i]["uRealName"].ToString())) + "'" + uid + ")\">分配</a></td>");
                    sb.Append("<td style='width:15.9%;' class='booklistTd'><a id=\"modify\" href='###' onclick=modifyRec(" + dt.Rows[i]["uId"] + ")>修改</a> | <a href='###' onclick=deleteRec(" + dt.Rows[i]["uId"] + ")>删除</a></td>");

                    sb.Append("</tr>");
                }
            }
            else
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width:8%;'></td>\n");
                // colspan 7 makes the message span the seven columns after the empty first cell.
                sb.Append("<td style='width:92%;color:red;' colspan=\"7\">暂时没有相关注册的信息，请先注册!</td>");
                sb.Append("</tr>");
            }
            return sb;
        }
        //搜索
        protected void but_submit_Click(object sender, EventArgs e)
        {
            string mode = findMode.Value;
            string whereStr="";
            int sid = util.toInt(bgSection.Value.ToString());
            // Mode 0 lists everyone, mode 1 filters by uName and mode 2 by uRealName. Any other
            // mode filters by department only when one is chosen, so mode 3 with sid 4 adds " and
            // us.sId=4". With no department chosen, builder is left unset.
            if (int.Parse(mode) == 0)
            {
                builder = ShowRegisterStudent("");
            }
            else if (int.Parse(mode) == 1)
            {
                // An empty search box leaves whereStr empty, so mode 1 then returns the same list
                // as mode 0.
                if (!string.IsNullOrEmpty(findMeg.Value)) whereStr=" and us.uName like'%" + util.protectString(findMeg.Value) + "%'";
                builder = ShowRegisterStudent(whereStr);
            }
            else if (int.Parse(mode) == 2)
            {
                if (!string.IsNullOrEmpty(findMeg.Value)) whereStr=" and us.uRealName like'%" + util.protectString(findMeg.Value) + "%'";
                
                builder = ShowRegisterStudent(whereStr);
            }
            else if (sid != 0)
            {
                whereStr = " and us.sId=" + sid;
                builder = ShowRegisterStudent(whereStr);
            }
        }
       
    }
}
