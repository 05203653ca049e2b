/*
 * Lists users who have study records with stType 3 in the current company, ten to a page, each
 * linked to their profile and to their exam record. Page_Load limits the list to the current user
 * unless that user is a teacher assistant, who sees the whole company; the search button applies
 * the same rule and adds a name filter. getUserInfo_Record turns the rows into table markup in
 * strText and shows the pager only when the total exceeds one page.
 */
using System;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Data;
using System.Text;
using System.Web;

namespace study.studyRecord
{
	/// <summary>
	/// examRecord 的摘要说明。
	/// </summary>
	public class examRecord : pageWeb 
	{
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl imageShow;
        protected HtmlInputText bgText_Scan;
        protected HtmlInputButton Button1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// pageIndex defaults to 0; rows receives the total match count by reference.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
        protected string strText = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;

            if (Request.QueryString["page"] != null)
            {
                // int.Parse throws if "page" is not numeric.
                pageIndex = int.Parse(util.getRequestValue("page"));
            }

            //人员类型 管理员
            string where = " and sr.stType=3 and sr.uId=" + UId;

            // For a teacher assistant the whole condition is replaced, dropping the uId
            // restriction.
            if (UserRoleId == (int)Role.TeacherAssistant) where = " and sr.stType=3";
       
            getUserInfo_Record(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }

       
        //获取员工、测试统计结果
        private void getUserInfo_Record(int index, int size, ref int rows, int companyId, string where)
        {
            // rows comes back as the total across all pages, which decides whether the pager
            // appears.
            DataTable dt = z_studyRecord.getStudy_UserInfo(index,size,ref rows,companyId,where);
            
            StringBuilder sb = new StringBuilder();

            if (dt.Rows.Count > 0)
            {
                // Numbering restarts at 1 on each page.
                int i = 1;

                foreach (DataRow row in dt.Rows)
                {
                    string uId = row["uId"].ToString();

                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;_width:8.0%;' class='booklistTd'>" + i + "</td>\n");
                    
                    // Only the real name is HTML-encoded; the user id goes into the profile link
                    // as read.
                    sb.Append("<td style='width: 20%;' class='booklistTd'><a href='/User/uMain.aspx?uId="+uId+"'>" + HttpUtility.HtmlEncode(row["uReal"].ToString()) + "</a></td>\n");

                    sb.Append("<td style='width: 15%;' class='booklistTd'>" + row["uSex"].ToString() + "</td>\n");
               
                    // Age is passed through util.format with the "d" format.
                    sb.Append("<td style='width: 19%;' class='booklistTd'>" + util.format(row["uAge"].ToString(),"d") + "</td>\n");
                        
                    sb.Append("<td style='width: 24%;' class='booklistTd'>" + row["uLoginTime"].ToString() + "</td>\n");

                    // The record link passes t=1 and the user id as "u".
                    sb.Append("<td style='width: 13%;' class='booklistTd'><a href='viewRecord_Exam.aspx?t=1&u=" + uId + "'>查看记录</a></td>\n");

                    i++;

                    sb.Append("</tr>");
                }

            }
            else 
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width:8%;'></td>\n");
                sb.Append("<td style='width: 92%;color:red' colspan='5'>没有找到参加过考试的学员</td>\n");
                sb.Append("</tr>");
            }

            strText = sb.ToString();

            // With 10 matches and size 10 no pager is shown; with 11 it is.
            if (rows > size)
                pages.showPage(rows, index, size, "examRecord.aspx", "");
            
        }

        //检索员工、经理学习记录
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string scanValue = util.protectString(bgText_Scan.Value.ToString().Trim());

            if (string.IsNullOrEmpty(scanValue)) return;

            // The search value, after util.protectString, goes inside a LIKE pattern on sr.uReal,
            // combined with the same stType and user limits as on first load.
            string where = " and sr.uReal like '%" + scanValue + "%' and sr.stType=3 and sr.uId=" + UId;

            // As in Page_Load, a teacher assistant's search is not limited to the current user.
            if (UserRoleId == (int)Role.TeacherAssistant) where = " and sr.uReal like '%" + scanValue + "%' and sr.stType=3";

            // pageIndex is 0 here because Page_Load returns on postback, so search results start
            // on page one.
            getUserInfo_Record(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }

      

	}
}
