/*
 * Shows the current user's saved bookmarks for one category, with a header of category links and a
 * table of entries offering edit and delete. On first load, ktId picks the category and kId
 * deletes that bookmark for the current user before the list is built, so a deletion shows at
 * once.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using studyBLL.command;
using System.Data;
using System.Text;
using studyBLL;

namespace study.keep
{
    public partial class Default : pageWeb
    {
        /// <summary>
        /// Category index into menus; it is 1 unless ktId is given.
        /// </summary>
        private int kType = 1;
        public string strText = "";
        public string strHead = "";
        /// <summary>
        /// Header labels whose array positions are the category numbers sent as ktId.
        /// </summary>
        private string[] menus = new string[] { "精彩网页", "视频", "音乐", "站点", "相片", "我的秘密收藏" };

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["ktId"] != null)
                {
                    kType = int.Parse(util.getRequestValue("ktId"));
                }
                if (Request.QueryString["kId"] != null)
                {
                    int kId = int.Parse(util.getRequestValue("kId"));
                    deleteKeep(kId);
                }
                getKeep(UId, kType);
            }
        }
        /// <summary>
        /// 删除收藏
        /// </summary>
        /// <param name="kId"></param>
        private void deleteKeep(int kId)
        {
            // The current user's id is passed along with kId, and the success note appears only
            // when a row was affected.
            int result = z_keep.deleteKeep(kId, UId);
            if (result > 0)
            {
                bgMsgs.Value = "删除成功";
            }
        }
        /// <summary>
        /// 获取收藏
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="kType"></param>
        private void getKeep(int uId, int kType)
        {
            DataSet ds = studyBLL.z_keep.getKeepByUid(uId, kType);
            StringBuilder sbTable = new StringBuilder();
            string strHead = "";
            // The selected category is plain text and the rest are links. Every label, including
            // the last, is followed by a separator, and a kType outside 0 to 5 turns all six
            // labels into links.
            for (int i = 0; i < menus.Length; i++)
            {
                if (i == kType)
                {
                    strHead = strHead + menus[i].ToString() + "&nbsp;┊&nbsp;";
                }
                else
                {
                    strHead = strHead + "<a href='Default.aspx?ktId=" + i + "'>" + menus[i].ToString() + "</a>&nbsp;┊&nbsp;";
                }
            }
            // The local strHead shadows the field, so the result is copied to the field
            // explicitly.
            this.strHead = strHead;
            if (ds.Tables[0].Rows.Count > 0)
            {
                int rank = 1;
                // Rank keeps counting across all tables in the DataSet.
                foreach (DataTable dt in ds.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        sbTable.Append("<tr class='booklistTr'>");
                        sbTable.Append("<td style='width: 8%;' class='booklistTd'>" + rank + "</td>\n");
                        sbTable.Append("<td style='width: 62%;' class='booklistTd'><a href='" + HttpUtility.HtmlEncode(dr["kUrl"].ToString()) + "' target='_blank'>" + HttpUtility.HtmlEncode(dr["kTitle"].ToString()) + "</a></td>\n");
                        sbTable.Append("<td style='width: 15%;' class='booklistTd'>" + studyBLL.command.util.GetStandardDate(dr["kDate"].ToString()) + "</td>\n");
                        sbTable.Append("<td style='width: 15%;' class='booklistTd'><a href='###' onclick=updatekeep(" + dr["kId"].ToString() + ")>修改</a>&nbsp;┊&nbsp;<a href='###' onclick=deletekeep(" + dr["kId"].ToString() + ")>删除</a></td>\n");
                        rank++;
                        sbTable.Append("</tr>");
                    }
                }
            }
            else
            {
                sbTable.Append("<tr class='booklistTr'>");
                sbTable.Append("<td style='width: 8%;'></td>\n");
                // Placeholder spanning the three columns after the rank cell.
                sbTable.Append("<td style='width: 92%;color:red;' colspan='3'>该分类下暂无收藏</td>");
                sbTable.Append("</tr>");
            }
            strText = sbTable.ToString();
        }
    }
}
