/*
 * Renders a two-level left menu as HTML into the public strText field when a caller invokes
 * getMenuInfo; Page_Load does nothing. Table 1 from z_menus.getMenuLeft supplies the groups, and
 * table 0 supplies the menu items, which are matched to a group by mmId. Each group becomes a
 * clickable header div that calls the client-side closeMenus function with numbered element ids. A
 * div with that group's links follows it, and the links open in the frame named main.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;

namespace study.Control
{
    public partial class menuLeft : System.Web.UI.UserControl
    {

        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="roleId">用户角色id</param>
        public void getMenuInfo(int roleId,int companyId)
        {

            DataSet ds = studyBLL.z_menus.getMenuLeft(roleId,companyId);
            DataTable mTb = ds.Tables[0];
            DataTable mmTb = ds.Tables[1];
            StringBuilder builder = new StringBuilder();
            // size numbers the groups from 1 so each header image and item div gets a distinct id,
            // e.g. the third group uses bs3 and ss3.
            int size=1;
            foreach (DataRow rw in mmTb.Rows)
            {
                string idName="bs"+size;
                string imgSs = "ss" + size;
                // The first two groups start expanded with the open-folder icon. From the third
                // group on, the item div is written with display: none and the closed-folder icon.
                if (size < 3)
                {
                    //初始显示状态
                    builder.Append("<div onclick=closeMenus('" + idName + "','"+imgSs+"') style='cursor: hand; padding-left: 30px;background-repeat: repeat-x;'><img id='" + imgSs + "' " +
                         "src='../images/style3/default_openfolder.gif' align='bottom' />&nbsp;" + rw["mmTitle"].ToString() + "</div>\n");
                    builder.Append("<div style='_padding-top:5px;' id='" + idName + "'><ul  style='padding-left: 50px; font-size: 13px; '>\n");
                    // Every row of table 0 is scanned for each group, comparing mmId as strings,
                    // so items whose mmId matches no group are never shown.
                    foreach (DataRow row in mTb.Rows)
                    {
                        if (row["mmId"].ToString().Equals(rw["mmId"].ToString()))
                        {
                            builder.Append(" <li><img src='../images/background/list_img.jpg' align='middle' />&nbsp;");
                            builder.Append("<a target='main'  href='" + row["mUrl"].ToString() + "'>" + row["mTitle"].ToString() + "</a>");
                            builder.Append("</li>\n");
                        }
                    }
                    builder.Append("</ul>\n</div>");


                }
                else
                {
                    //隐藏状态
                    builder.Append("<div onclick=closeMenus('" + idName + "','" + imgSs + "') style='cursor: hand; padding-left: 30px;background-repeat: repeat-x;'><img id='" + imgSs + "' " +
                      "src='../images/style3/default_closedfolder.gif' align='bottom' />&nbsp;" + rw["mmTitle"].ToString() + "</div>\n");
                    builder.Append("<div id='" + idName + "'  style='_padding-top:5px; display: none;'>\n<ul  style='padding-left: 50px; font-size: 13px;'>\n");
                    foreach (DataRow row in mTb.Rows)
                    {
                        if (row["mmId"].ToString().Equals(rw["mmId"].ToString()))
                        {
                            builder.Append(" <li><img src='../images/background/list_img.jpg' align='middle' />&nbsp;");
                            builder.Append("<a target='main'  href='" + row["mUrl"].ToString() + "'>" + row["mTitle"].ToString() + "</a>");
                            builder.Append("</li>\n");
                        }
                    }
                    builder.Append("</ul>\n</div>\n");
                }
                size++;
            }
            strText = builder.ToString();
        }
    }
}
