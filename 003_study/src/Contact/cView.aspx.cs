/*
 * Shows one contact's details as HTML list items, built on the server and exposed through strText
 * for the page markup, when the request carries the v flag and a numeric cId.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Web;
using studyBLL.command;


namespace study.Contact
{
    public partial class cView : pageWeb
    {
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (IsPostBack)
                return;
            if (Request.QueryString["v"] != null)
            {
                //获取提交过来的联系人标识
                int cId = int.Parse(util.getRequestValue("cId"));
                getContact(cId);
            }
        }


        /// <summary>
        /// 根据联系人编号获取联系人信息
        /// </summary>
        /// <param name="cId"></param>
        private void getContact(int cId)
        {
            DataSet ds = studyBLL.z_contact.getContactById(cId, UId);
            StringBuilder sb = new StringBuilder();
            // Nothing is built unless the first table has rows, and strText then stays empty.
            // Otherwise every row of every table is rendered, with each field HTML-encoded before
            // it goes into the markup.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataTable tb in ds.Tables)
                {
                    foreach (DataRow row in tb.Rows)
                    {
                        sb.Append("<li style='margin-top: 5px;'>姓名：" + HttpUtility.HtmlEncode(row["cName"].ToString()) + "</li><li>别名：" + HttpUtility.HtmlEncode(row["cRealName"].ToString()));
                        sb.Append("</li><li>类别： " + HttpUtility.HtmlEncode(row["ctName"].ToString()) + "</li><li>手机：" + HttpUtility.HtmlEncode(row["cMobile"].ToString()) + "</li>");
                        sb.Append("<li>座机：" + HttpUtility.HtmlEncode(row["cPhone"].ToString()) + "</li><li>传真：" + HttpUtility.HtmlEncode(row["cFacsimile"].ToString()) + "</li><li>&nbsp;QQ：" + HttpUtility.HtmlEncode(row["cQQ"].ToString()) + "</li><li>邮箱：" + HttpUtility.HtmlEncode(row["cEmail"].ToString()) + "</li>");
                        sb.Append("<li>住址：" + HttpUtility.HtmlEncode(row["cAddress"].ToString()) + "</li><li>备注：" + HttpUtility.HtmlEncode(row["cSummary"].ToString()) + "</li>");
                    }
                }
            }
            
            strText = sb.ToString();
           
        }
    }
}
