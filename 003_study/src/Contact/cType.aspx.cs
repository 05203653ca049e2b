/*
 * Lists the current user's contact categories as HTML table rows and, on a first (non-postback)
 * load, applies an edit or delete named in the query string. Page_Load applies the requested
 * change first and builds the list afterwards, so the rows already show the change. The add button
 * is handled on postback. Its handler saves the new category and sets the bgMsgs text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Text;
namespace study.Contact
{
public partial class cType : studyBLL.command.pageWeb
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack) return;
        // A type of "1" means edit. Any other value is treated as a delete. strId must be an
        // integer, or int.Parse throws.
        if (Request.QueryString["type"] != null)
        {
            string type = util.getRequestValue("type");
            if (type.Equals("1"))
            {
                string strName = util.getRequestValue("strName");
                int strId = int.Parse(util.getRequestValue("strId"));
                //更新操作
                setUpdate(strName, strId);
            }
            else
            {
                int strId = int.Parse(util.getRequestValue("strId"));
                //删除操作
                setDelete(strId);
            }

        }
        // Runs after the update or delete, so the rows built here already reflect that change.
        getLogType();
    }
    /// <summary>
    /// 修改通讯录类别
    /// </summary>
    /// <param name="strName"></param>
    /// <param name="id"></param>
    private void setUpdate(string strName,int id)
    {
        z_contact.updateCType(id, strName, UId);
    }
    /// <summary>
    /// 删除通讯录类别
    /// </summary>
    /// <param name="id"></param>
    private void setDelete(int id)
    {
        z_contact.deleteCType(id, UId);
    }
    /// <summary>
    /// 获取通讯录类别
    /// </summary>
    private void getLogType()
    {
        // Only the first table of the returned data set is read.
        DataTable dt = z_contact.getAllCType(UId).Tables[0];
        StringBuilder sb = new StringBuilder();
        if (dt.Rows.Count > 0)
        {
            // i numbers the row elements and j the text inputs, and both advance once per
            // category: the first category gets row id 1 and input id 2, the second row id 2 and
            // input id 3.
            int i = 1;
            int j = 2;
            foreach (DataRow dr in dt.Rows)
            {
                // The category name is HTML-encoded before it is placed in the value attribute,
                // and maxlength limits edits in the browser to 8 characters.
                sb.Append("<tr id=" + i + "><td align='center' style='width: 210px; height: 32px; border-bottom: #999999 1px dashed;' ><input id=" + j + " type='text'  value='" + HttpUtility.HtmlEncode(dr["ctName"].ToString()) + "' maxlength='8' /></td>");
                sb.Append("<td align='center' style='width: 210px; height: 32px; border-bottom: #999999 1px dashed;' >");
                // The edit link passes the input id, from which the edited name can be read. The
                // delete link passes the row id. Both pass ctId.
                sb.Append("<a href='javascript:setUpdates(" + j + "," + dr["ctId"] + ")'>修改</a> / ");
                sb.Append("<a href='javascript:setDelete(" + i + "," + dr["ctId"] + ")'>删除</a><td></tr>");
                i++;
                j++;
            }

        }
        else
        {
            // With no categories, one placeholder row is emitted instead.
            sb.Append("<tr><td colspan='2' align='left' style='height: 20px;' ><span style='color:#999999'>您现在暂无通讯录类别,请进行增加!</span></td></tr>");
        }
        strText = sb.ToString();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string typeName = strType.Text.ToString();
        // An empty name is ignored without any message. Otherwise the category is added under the
        // page's UId.
        if (!string.IsNullOrEmpty(typeName))
        {
            z_contact.addCType(UId, typeName);
            bgMsgs.Value = "增加成功";
        }
    }
    public  string strText = "";
}
}
