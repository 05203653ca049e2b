/*
 * Edits which menu entries a role may use. Every request renders the full menu list as checkbox
 * rows and sets the title from the rid query value. Two kinds of request are answered directly and
 * end the response. updateType=select returns the role's current entries as "mmId|mId," pairs. A
 * comma-separated checkVal list of such pairs is saved for the role. When IsFirstDataSet returns
 * true, the role's entries are deleted before the pairs are inserted; otherwise the pairs are only
 * inserted.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;

namespace study.SysAdmin
{
    public class aRoleSet : sysWeb
    {
        protected HtmlForm form2;
        protected HtmlGenericControl bgTitle;

        public StringBuilder builder;
        private string title = "学生权限设定";
        int rid;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postback or not, and before any early reply.
            builder = ShowMenus();
           
            //角色选择
            if (!string.IsNullOrEmpty(Request.QueryString["rid"]))
            {
                string rids = Request.QueryString["rid"];
                if (Regex.IsMatch(rids, @"\d+"))
                {
                    rid = int.Parse(rids);
                    
                }
            }
            // rid stays 0 when the parameter is missing. Only the Teacher and TeacherAssistant
            // roles get their own titles; any other rid keeps the student title, and a rid of 0
            // also skips the save below.
            if(rid==(int)Role.Teacher) title="老师权限设定";
            if (rid == (int)Role.TeacherAssistant) title = "管理员权限设定";
            
            bgTitle.InnerText = title;
            #region "判断操作状态"
            // Request[...] searches the query string, form, cookies and server variables, so
            // updateType may arrive by GET or POST.
            if (!string.IsNullOrEmpty(Request["updateType"]))
            {
                if (Request["updateType"].ToString() == "select")
                {
                    //查询
                    string resStr = "";
                    DataTable dt = z_Role.getMenuList(rid).Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each row adds "mmId|mId,", so rows 4|7 and 4|9 give "4|7,4|9," with a
                        // trailing comma.
                        resStr = resStr+ dt.Rows[i]["mmId"]+"|"+dt.Rows[i]["mId"]+",";
                    }
                    Response.Write(resStr);
                    Response.Flush();
                    Response.End();
                }
            }

            string checkVal = Request["checkVal"];
            if (!string.IsNullOrEmpty(checkVal))
            {
                // Each element must be "number|number". An empty element, such as one left by a
                // trailing comma, makes int.Parse throw.
                string[] arr = checkVal.Split(',');
                if (rid > 0)
                {
                    bool issignal = false;
                    //判断是否是首次配置
                    if (z_Role.IsFirstDataSet(rid))
                    {
                        // If the delete returns false, nothing is inserted and no reply is
                        // written.
                        if (z_Role.DeleteZMCData(rid))
                        {
                            for (int i = 0; i < arr.Length; i++)
                            {
                                string[] inarr = arr[i].Split('|');
                                // issignal keeps only the result of the last insert, so the reply
                                // "True" speaks for the final pair only.
                                issignal = z_Role.InsertZMC(int.Parse(inarr[0]), int.Parse(inarr[1]), rid);
                            }
                            // When the last insert fails, the response is not ended and the normal
                            // page is rendered instead.
                            if (issignal)
                            {
                                Response.Write(issignal);
                                Response.Flush();
                                Response.End();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < arr.Length; i++)
                        {
                            string[] inarr = arr[i].Split('|');
                            issignal = z_Role.InsertZMC(int.Parse(inarr[0]), int.Parse(inarr[1]), rid);
                        }
                        if (issignal)
                        {
                            Response.Write(issignal);
                            Response.Flush();
                            Response.End();
                        }
                    }                  
                }
            }
            #endregion

        }
        //显示菜单列表
        public StringBuilder ShowMenus()
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = z_Role.getRolesMenus();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows are numbered from 1 for display.
                sb.Append("<dd style='width:7.2%;'>" + (i + 1) + "</dd>");
                sb.Append("<dd style='width:25%;'>" + dt.Rows[i]["mmTitle"] + "</dd>");
                sb.Append("<dd style='width:25%;'>" + dt.Rows[i]["mTitle"] + "</dd>");
                // Each checkbox value carries its pair in the same "mmId|mId" form that the select
                // reply and checkVal use.
                sb.Append("<dd style='width:41.9%;'><input type='checkbox' id='checkbox' value='" + dt.Rows[i]["mmId"] + "|" + dt.Rows[i]["mId"] + "'></dd>");
            }
            return sb;
        }
    }
}
