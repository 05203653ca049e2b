/*
 * Lets the TeacherAssistant role manage the company's registered teachers, and redirects every
 * other role home. On first load it binds the department list, reads the page number and handles a
 * del request. That request removes the user through z_userinfo.DeleteRec and then ServU.deleFtp.
 * The list is then built by passing rid and the text " or us.rid=4" to GetAllRegisterUser. The
 * search postback rebuilds the list in mode 0, mode 1 (matching uName) or mode 2 (matching
 * uRealName).
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using studyBLL;
using studyBLL.command;

namespace study.User
{
    public partial class uUserManagement : pageWeb
    {
        public StringBuilder builder;
        int rows;
        private int indexPage = 0;
        int sizePage = 10;
        /// <summary>
        /// Static, so the value is shared by every request. It is only read here and is passed to
        /// GetAllRegisterUser as the role id.
        /// </summary>
        static int rid = (int)Role.Teacher;  //讲师表示
        protected void Page_Load(object sender, EventArgs e)
        {
            //不是领导层身份则返回主页！
            if (UserRoleId != (int)Role.TeacherAssistant)
            {
                // Redirect ends the request, so the code below does not run for other roles.
                Response.Redirect("../Initial/myHome.aspx");
            }
            if (!IsPostBack)
            {
                getSection(this.UserCompanyId);  //查询部门
                //获取“分页显示”跳转过来的带有分页号的Url
                if (!string.IsNullOrEmpty(Request.QueryString["page"]))
                {
                    string pages = Request.QueryString["page"];
                    // IsMatch succeeds if the value contains any digit, but int.Parse needs the
                    // whole value to be a number.
                    if (System.Text.RegularExpressions.Regex.IsMatch(pages, @"\d+"))
                    {
                        indexPage = int.Parse(pages);
                    }
                }
                //-------------------------------------讲师注册部分的----------------------------------
                if (!string.IsNullOrEmpty(Request["type"]) && !string.IsNullOrEmpty(Request["uId"]))
                {
                    if (Request["type"] == "del")
                    {
                        string delIds = Request["uId"];
                        if (System.Text.RegularExpressions.Regex.IsMatch(delIds, @"\d+"))
                        {
                            // The delete is limited to the user's company. The FTP entry is
                            // removed only when at least one row was deleted.
                            int bs = z_userinfo.DeleteRec(int.Parse(delIds), UserCompanyId);
                            if (bs > 0)
                            {
                                //删除FTP
                                ServU.deleFtp(int.Parse(delIds));
                                bgMsgs.Value = "删除成功";
                            }
                        };
                    };
                }   

                // The list is built after any delete, so a removed user does not appear in it.
                builder = ShowRegisterTeacher(" or us.rid=4");  //显示全部讲师

                if (rows > sizePage)
                    showdata.showPage(rows, indexPage, sizePage, "uUserManagement.aspx", "");
            }
        }
        #region 获取各个部门
        private void getSection(int companyId)
        {
            DataTable section = z_section.getSection(companyId, "");
            if (section.Rows.Count > 0)
            {
                bgSection.DataSource = section;
                bgSection.DataTextField = "sName";
                bgSection.DataValueField = "sId";
                bgSection.DataBind();

                // The "请选择" item with value 0 is added at the top only when the company has
                // departments. Otherwise the list stays empty.
                bgSection.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择", "0"));
            };
        }
        #endregion

        #region 显示符合条件的注册用户
        private StringBuilder ShowRegisterTeacher(string whereStr)
        {
            StringBuilder builder = new StringBuilder();
            DataTable dt = z_userinfo.GetAllRegisterUser(sizePage, ref rows, indexPage, this.UserCompanyId, rid, whereStr);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    builder.Append("<tr class='booklistTr'>");
                    // Numbering is per page, from 1.
                    builder.Append("<td style='width:8%; _width:8.0%;' class='booklistTd'>"+(i+1)+"</td>");
                    // The HtmlEncode(object) overload encodes the value's string form.
                    builder.Append("<td style='width:15%;' class='booklistTd'>"+HttpUtility.HtmlEncode(dt.Rows[i]["uName"])+"</td>");
                    builder.Append("<td style='width:15%;' class='booklistTd'>"+HttpUtility.HtmlEncode(dt.Rows[i]["uRealName"])+"</td>");
                    builder.Append("<td style='width:8%;' class='booklistTd'>"+HttpUtility.HtmlEncode(dt.Rows[i]["uSex"])+"</td>");
                    // rId "4" shows as 领导, and every other value shows as 讲师.
                    builder.Append("<td style='width:12%;' class='booklistTd'>"+converString(dt.Rows[i]["rId"].ToString())+"</td>");
                    builder.Append("<td style='width:14%;' class='booklistTd'>"+HttpUtility.HtmlEncode(dt.Rows[i]["sName"])+"</td>");
                    builder.Append("<td style='width:12%;' class='booklistTd' ><a href='###' onclick='updateKeep_stu("+dt.Rows[i]["uId"]+")'>分配</a></td>");
                    builder.Append("<td style='width:16%;' class='booklistTd' ><a id='modify' href='###' onclick=modifyRec("+dt.Rows[i]["uId"]+")>修改</a> | <a href='###' onclick=deleteRec("+dt.Rows[i]["uId"]+")>删除</a></td>");
                    builder.Append("</tr>");
                   
                }
            }
            else
            {
                builder.Append("<tr class='booklistTr'>");
                builder.Append("<td style='width:8%;'></td>\n");
                builder.Append("<td style='width:99%;color:red;' colspan='7'>暂时没有注册的信息，请先注册!</td>");
                builder.Append("</tr>");
            }

            return builder;
        }

        private string converString(string v)
        {
            string msg = "讲师";
            if (v.Equals("4")) msg = "领导";
            return msg;
        }
        #endregion
        #region 按条件查询
        protected void but_submit_Click(object sender, EventArgs e)
        {
            string mode = findMode.Value;
            string whereStr = "";
            // A non-numeric findMode makes int.Parse throw. Any mode other than 0 to 2 leaves
            // builder unset on this postback, because Page_Load builds it only on first load.
            if(int.Parse(mode)==0)
            {
                // Mode 0 passes empty text, so unlike first load it leaves out the " or us.rid=4"
                // condition.
                builder = ShowRegisterTeacher("");
            }
            else if (int.Parse(mode) == 1)
            {
                // The typed text goes through util.protectString and is put inside a LIKE pattern.
                // The search always uses page 0, because indexPage is read only on first load.
                whereStr = " or us.rid=4) and (us.uName like'%" + util.protectString(findMeg.Value) + "%'";
                builder = ShowRegisterTeacher(whereStr);
            }
            else if (int.Parse(mode) == 2)
            {
                whereStr = " or us.rid=4) and (us.uRealName like'%" + util.protectString(findMeg.Value) + "%'";
                builder = ShowRegisterTeacher(whereStr);
            }
        }
        #endregion
    }
}
