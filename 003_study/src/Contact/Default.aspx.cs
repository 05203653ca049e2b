/*
 * Renders a user's contact list as HTML strings that the page markup prints. strHead holds the
 * group tabs and strText holds the contact rows. On the first request Page_Load reads the group
 * id, the page number and an optional delete request from the query string. It runs the delete
 * first, then calls loginUrl to fetch the groups and one page of contacts. loginUrl passes the
 * contacts to getConne to build the rows and asks the pages control for links when more than one
 * page exists, while a search postback fills the same two strings through Button1_Click and
 * getSearch instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using studyBLL;
using studyBLL.command;

namespace study.Contact
{
    public partial class Default : studyBLL.command.pageWeb
    {
        /// <summary>
        /// Zero-based page number taken from the query string; loginUrl also reads it when it draws
        /// the pager.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 10;
        /// <summary>
        /// Total contact count, filled by reference from getContactByType and compared with
        /// pageSize to decide whether the pager is shown.
        /// </summary>
        private int rows;
        /// <summary>
        /// Public so the markup can write these pre-built HTML fragments directly.
        /// </summary>
        public string strText = "";
        public string strHead = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Query handling runs only on the first load; on a search postback Button1_Click sets
            // strText and strHead instead.
            if (!IsPostBack)
            {
                // Group id 0 stands for all contacts, and it is also the value used when ctId is
                // absent.
                int id = 0;
                if (Request.QueryString["ctId"] != null)
                {
                    // int.Parse throws on a value that is not a number, so a malformed ctId or
                    // page value ends the request with an error.
                    id = int.Parse(util.getRequestValue("ctId"));
                }
                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(util.getRequestValue("page"));
                }

                // Any value of d triggers a delete of the contact named by cId. The delete runs
                // before loginUrl, so the list built afterwards no longer includes a deleted
                // contact.
                if (Request.QueryString["d"] != null)
                {
                    int cId = int.Parse(util.getRequestValue("cId"));

                    delteContact(cId,pageIndex,id);
                }

                loginUrl(id,pageIndex);
            }
        }

        private void delteContact(int cId,int page,int ctId)
        {
            // The call returns a count of affected records, and only a positive count puts the
            // success message into the hidden bgMsgs field.
            int i = z_contact.daleteContact(cId,UId, "cId"); 
            if (i > 0)
            {
                bgMsgs.Value = "删除成功";
            }
        }

        // Loading main Information

        private void loginUrl(int id,int pageIndexs)
        {
            DataSet CTypeDs = null;
            DataSet friDs = null;

            // Carried into the pager links so that paging stays inside the chosen group; for
            // example, id 3 gives "&ctId=3".
            string parameter = "&ctId=" + id;
            
            CTypeDs = z_contact.getAllCType(UId);
            // Id 0 requests contacts of every group with the "all" mode, while a specific group
            // uses the "2" mode together with its id.
            if(id == 0)
            {
                friDs = z_contact.getContactByType(UId, id, "all", pageSize, pageIndexs,ref rows);
            }
            else
            {
                friDs = z_contact.getContactByType(UId, id, "2", pageSize, pageIndexs,ref rows);
            }
    
            StringBuilder sb = new StringBuilder();

            // When the user has no groups, the header shows a prompt to create one and strText
            // stays empty, even though contacts were already fetched.
            if (CTypeDs.Tables[0].Rows.Count > 0)
            {
                sb.Append("<td>");

                if (id == 0)
                {
                    sb.Append("所有联系人");
                }
                else
                {
                    sb.Append("<a href='Default.aspx?ctId=0'>所有联系人</a>");
                }

                foreach (DataTable dt in CTypeDs.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int i = int.Parse(dr["ctId"].ToString());
                        // The selected group is shown as plain text and every other group as a
                        // link that reloads the page with its ctId; group names are HTML-encoded.
                        if (i == id)
                        {
                            sb.Append("  ┊  " + HttpUtility.HtmlEncode(dr["ctName"].ToString()));
                        }
                        else
                        {
                            sb.Append(
                                "  ┊  <a href='Default.aspx?ctId=" + i + "'>" + HttpUtility.HtmlEncode(dr["ctName"].ToString()) + "</a>");
                        }
                    }
                }
                sb.Append(" </td>");
                strText = getConne(friDs);
            }
            else
            {
                sb.Append(" <td style='height: 28px;color:red; height: 28px; text-align: left'> &nbsp; &nbsp; 您现在还未创建联系人分组，请点击 “分组管理” 进行创建！ </td> ");
            }

            strHead = sb.ToString();
            // The pager appears only when the total exceeds one page: 25 rows with pageSize 10
            // shows it, but exactly 10 rows does not.
            if (rows > pageSize)
            {
                pages.showPage(rows, pageIndex, pageSize, "Default.aspx",parameter);
            }
        }

        /// <summary>
        /// Turns each contact into a table row holding a running number, the encoded name and
        /// mobile, a details link that calls the client openView function, and edit and delete
        /// links. An empty first table produces a single placeholder row instead.
        /// </summary>
        private static string getConne(DataSet friDs)
        {
            StringBuilder str = new StringBuilder();
            if (friDs.Tables[0].Rows.Count > 0)
            {
                // Numbering restarts at 1 on every page rather than continuing from earlier pages.
                int i = 1;
                foreach (DataTable dt in friDs.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        str.Append("<tr class='booklistTr'>");
                        str.Append("<td style='width: 8%;' class='booklistTd'>" + i + "</td>\n");
                        str.Append("<td style='width: 30%;' class='booklistTd'><a href='javascript:openView("+dr["cId"].ToString()+")' >" + HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a></td>\n");
                        str.Append("<td style='width: 30%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dr["cMobile"].ToString()) + "</td>\n");
                        str.Append("<td style='width: 16%;' class='booklistTd'><a href='javascript:openView("+dr["cId"].ToString()+")' >详细信息</a></td>\n");
                        // The edit link opens cAddContact.aspx for this contact, and the delete
                        // link calls the client-side del function with the contact's id.
                        str.Append("<td style='width: 16%;' class='booklistTd'><a href='cAddContact.aspx?cId=" + dr["cId"].ToString() + "'>修改</a>&nbsp;┊&nbsp;<a href='javascript:del(" + dr["cId"].ToString() + ")' >删除</a></td>\n");

                        i++;
                        str.Append("</tr>");
                    }
                }
            }
            else
            {
                str.Append("<tr class='booklistTr'>");
                str.Append("<td style='width:8%;'></td>\n");
                str.Append("<td style='width: 92%;color:red;' colspan='4'></dd>\n <dd style='width: 275px;'></dd>\n该分组下暂联系人 </td>");
                str.Append("</tr>");
            }
            return str.ToString();
        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

        }

        // Get Information through Search
        private static string getSearch(string strName, int uId)
        {
            // Returns an empty string when the search text is empty. Otherwise it lists contacts
            // matching the name as dd elements rather than table rows, numbered from 1, and shows
            // a not-found message when nothing matches.
            StringBuilder str = new StringBuilder();
            if (!string.IsNullOrEmpty(strName))
            {
                DataSet ds = z_contact.getContactByName(strName,uId);
                
                if (ds.Tables[0].Rows.Count > 0)
                {
                    int i = 1;
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            str.Append("<dd style='width: 7.4%;'>" + i + "</dd>\n");
                            str.Append("<dd style='width: 30%;'><a href='javascript:openView(" + dr["cId"].ToString() + ")' >" + HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a></dd>\n");
                            str.Append("<dd style='width: 19%;'>" + HttpUtility.HtmlEncode(dr["cMobile"].ToString()) + "</dd>\n");
                            str.Append("<dd style='width: 19%;'><a href='javascript:openView(" + dr["cId"].ToString() + ")' >详细信息</a></dd>\n");
                            str.Append("<dd style='width: 23.9%%;'><a href='cAddContact.aspx?cId=" + dr["cId"].ToString() + "'>修改</a>&nbsp;┊&nbsp;<a href='javascript:del(" + dr["cId"].ToString() + ")' >删除</a></dd>\n");
                            i++;
                        }
                    }
                }
                else
                {
                    str.Append("<dd style='width: 96%;'></dd>\n <dd style='width: 275px;'></dd>\n未查到相符的联系人 </dd>");
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Search postback: rebuilds the header with "all contacts" as plain text and every group
        /// as a link, then fills strText with the search results. As in loginUrl, results are
        /// produced only when the user has at least one group.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sText = bgScerh.Text.ToString();

            DataSet CTypeDs = z_contact.getAllCType(UId);
            StringBuilder sbs = new StringBuilder();
            if (CTypeDs.Tables[0].Rows.Count > 0)
            {
                sbs.Append("<td  nowrap class='menuOn'>");
                sbs.Append("所有联系人");
                foreach (DataTable dt in CTypeDs.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int i = int.Parse(dr["ctId"].ToString());
                        sbs.Append("  ┊  <a href='Default.aspx?ctId=" + i + "'>" + HttpUtility.HtmlEncode(dr["ctName"].ToString()) + "</a>");
                    }
                }
                sbs.Append(" </td>");
                strText = getSearch(sText, UId);
            }
            else
            {
                sbs.Append(" <tr><td style='height: 28px;'></td><td style='color: #999999; height: 28px; text-align: left'> &nbsp; &nbsp; 您现在还未创建联系人分组，请点击 “分组管理” 进行创建！ </td> <td style='height: 28px'></td><td style='height: 28px'></td></tr>");
            }

            strHead = sbs.ToString();
        }
    }
}
