/*
 * Shows a paged list of the company's notices. The TeacherAssistant role also gets the button
 * area, edit and delete links, and a delete request handler. Page_Load runs on every request,
 * including postbacks: it reads the page number, builds the rows into builder, shows the pager
 * when needed, and then, for TeacherAssistant, checks for a delete request. A successful delete
 * writes the result, flushes and ends the response during Page_Load, so the caller receives only
 * that value and not the page.
 */
using System;
using System.Data;
using System.Text;
using studyBLL;
using studyBLL.command;

namespace study.Notify
{
    public partial class nNotifyMana : studyBLL.command.pageWeb
    {
        int pageSize = 10;
        int pageIndex = 0;
        string whereStr = "";
        /// <summary>
        /// The total row count, set through ref by GetAllNotifys inside ShowNotifys.
        /// </summary>
        int rows;
        public StringBuilder builder;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-numeric page value makes int.Parse throw.
            if (Request.QueryString["page"] != null) pageIndex = int.Parse(util.getRequestValue("page"));
            if(this.UserRoleId==(int)Role.TeacherAssistant)
            {
                bgButtons.Visible = true;
            }

            // This must run before the rows check below, because rows is filled here.
            builder = ShowNotifys();

            // With pageSize 10, 11 or more rows show the pager.
            if(rows>pageSize)
                showdata.showPage(rows, pageIndex, pageSize, "nNotifyMana.aspx","");
            // The list is built before this check, so a delete request also queries the notices
            // first.
            if(this.UserRoleId==(int)Role.TeacherAssistant) DeleteRec();
        }

        #region 显示通知公告
        private StringBuilder ShowNotifys()
        {
            StringBuilder builder = new StringBuilder();
            DataTable dt = z_notify.GetAllNotifys(pageSize, ref rows, pageIndex, this.whereStr,this.UserCompanyId);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    builder.Append("<tr class='booklistTr'>");
                    // Numbering is per page, from 1.
                    builder.Append("<td style='width:8%;' class='booklistTd'>" + (i + 1) + "</td>");
                    // The title is shortened with util.trim(…, 30) before it is HTML-encoded.
                    builder.Append("<td style='width:45%;' class='booklistTd'>" + System.Web.HttpUtility.HtmlEncode(studyBLL.command.util.trim(dt.Rows[i]["nTitle"].ToString(), 30)) + "</td> ");
                    builder.Append("<td style='width:15%;' class='booklistTd'><a href='/User/uMain.aspx?uId="+dt.Rows[i]["uId"].ToString()+"'>" + System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["uRealName"].ToString()) + "</a></td>");
                    builder.Append("<td style='width:15%;' class='booklistTd'>" + studyBLL.command.util.GetStandardDate(dt.Rows[i]["nDateTime"].ToString()) + "</td>");
                    // Edit and delete links are shown only to the same role that DeleteRec is run
                    // for.
                    if (this.UserRoleId == (int)Role.TeacherAssistant)
                        builder.Append("<td style='width:17%;' class='booklistTd' ><a href='nShowNotify.aspx?nId=" + dt.Rows[i]["nId"].ToString()
                                        + "'>查看</a> | <a href='###' onclick='modifyRec(" + dt.Rows[i]["nId"].ToString() + ")'>修改</a> | <a href='###' onclick='deleteRec(" + dt.Rows[i]["nId"] + ")'>删除</a></td>");
                    else
                        builder.Append("<td style='width:17%;' class='booklistTd' ><a href='nShowNotify.aspx?nId=" + dt.Rows[i]["nId"].ToString() + "'>查看</a></td>");
                    builder.Append("</tr>");
                }
            }
            else
            {
                builder.Append("<tr class='booklistTr'>");
                builder.Append("<td style='width:8%;'></td>\n");
                builder.Append("<td style='width:92%;color:red;' colspan='4'>暂无通知公告</td>");
                builder.Append("</tr>");
            }
            return builder;
        }

        #endregion

        #region Delete通知
        /// <summary>
        /// 删除一条通知
        /// </summary>
        private void DeleteRec()
        {
            if (!string.IsNullOrEmpty(Request["type"]))
            {
                //删默认通知
                if (Request["type"].ToString() == "del")
                {
                    if (!string.IsNullOrEmpty(Request["uId"]))
                    {
                        string delIds = Request["uId"].ToString();
                        // IsMatch succeeds if the value contains any digit, but int.Parse still
                        // needs the whole value to be a number.
                        if (System.Text.RegularExpressions.Regex.IsMatch(delIds, @"\d+"))
                        {
                            bool deleted = z_notify.DeleteRec(int.Parse(delIds), this.UserCompanyId);
                            // When nothing is deleted, nothing is written and the normal page
                            // renders.
                            if (deleted)
                            {
                                Response.Write(deleted);
                                Response.Flush();
                                Response.End();        //和Response.Write联用保证返回值单一
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
