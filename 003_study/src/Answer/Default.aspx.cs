/*
 * Builds the HTML rows for a paged list of the company's answer rooms and exposes them in strText
 * for the page markup. On first load, Page_Load reads the optional page number and calls getAnswer
 * with no extra filter. The search button calls getAnswer again with an aName LIKE condition.
 * getAnswer gets the total row count from z_answers.getAnswers through its ref parameter and shows
 * pager links only when that total exceeds one page.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;
using studyBLL.command;

namespace study.Answer
{
    public partial class Default : studyBLL.command.pageWeb
    {
        /// <summary>
        /// Holds the generated rows. It stays empty on any postback that does not reach getAnswer,
        /// such as an empty search.
        /// </summary>
        protected string strText = "";
        int pageIndex = 0;
        int pageSize = 10;
        int rows = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["page"] != null)
                {
                    // A page value that is not a whole number makes int.Parse throw.
                    pageIndex = int.Parse(studyBLL.command.util.getRequestValue("page"));
                };
                getAnswer(pageIndex, pageSize,ref rows,this.UserCompanyId,"");
            }
        }

        #region 显示答疑室
        public void getAnswer(int index, int size, ref int rows, int companyId, string where)
        {
            DataTable dt = z_answers.getAnswers(index, size, ref rows, companyId, where);
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                // Row numbers restart at 1 on every page, whatever the page index.
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string aid = dr["aId"].ToString();
                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;'  class='booklistTd'>" + i + "</td>\n");
                    sb.Append("<td style='width: 34%;'  class='booklistTd'>" + HttpUtility.HtmlEncode(dr["aName"].ToString()) + "</td>\n");
                    sb.Append("<td style='width: 16%;'  class='booklistTd'>" + studyBLL.command.util.format(dr["aStartTime"].ToString(), "d")+ "</td>\n");
                    sb.Append("<td style='width: 16%;'  class='booklistTd'>" + studyBLL.command.util.format(dr["aEndTime"].ToString(), "d") + "</td>\n");
                    sb.Append("<td style='width: 14%;'  class='booklistTd'><a href='/User/uMain.aspx?uId="+dr["uId"].ToString()+"'>" + HttpUtility.HtmlEncode(dr["uReal"].ToString()) + "</a></td>\n");
                    // Rooms with aType "0" get a link that passes util.MD5Encrypt(aid, SystemKeys)
                    // to joinAnswer_ById. Any other type calls joinAnswer_ById_no and passes no
                    // id.
                    if(dr["aType"].ToString().Equals("0"))
                        sb.Append("<td style='width: 10%;'  class='booklistTd'><a href='###' onclick=joinAnswer_ById('" + studyBLL.command.util.MD5Encrypt(aid, SystemKeys) + "') >参加答疑</a></td>\n");
                    else
                        sb.Append("<td style='width: 10%;'  class='booklistTd'><a href='###' onclick=joinAnswer_ById_no() >参加答疑</a></td>\n");
                    i++;
                    sb.Append("</tr>");
                }
            }
            else
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width:8%;'></td>\n");
                sb.Append("<td style='width: 92%;color:red' colspan='5'>没有找到可用的答疑室</td>\n");
                sb.Append("</tr>");
            }
            strText = sb.ToString();
            // With size 10, a total of 25 rows shows the pager, while a total of exactly 10 does
            // not.
            if (rows > size)
                pages.showPage(rows, index, size, "Default.aspx", "");
        }
        #endregion

        #region 查询
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string sear = studyBLL.command.util.protectString(bgScan.Value.ToString().Trim());
            if (string.IsNullOrEmpty(sear)) return;

            // The search reuses pageIndex. On a postback this is still 0, because Page_Load parses
            // the page number only on first load.
            string whereStr = " and aName like '%" + sear + "%'";
            getAnswer(pageIndex, pageSize,ref rows,this.UserCompanyId,whereStr);
        }
        #endregion
    }
}
