/*
 * Manages the current user's friend groups. On first load it can apply an edit (type "1" with
 * strName and strId) or a delete before listing the groups. The add button inserts a group and
 * lists them again. After every add, edit or delete, the cache entry "ft" plus UId is removed.
 * Each listed row has an editable text box and links that call setUpdates and setDelete in the
 * page's script.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;

namespace study.Friend
{
    public partial class fType : studyBLL.command.pageWeb
    {
        public string strText = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["type"]!=null)
                {
                    string type = studyBLL.command.util.getRequestValue("type");
                    // Any type value other than "1" is handled as a delete of strId.
                    if(type.Equals("1"))
                    {
                        string strName = studyBLL.command.util.getRequestValue("strName");
                        int id = int.Parse(studyBLL.command.util.getRequestValue("strId"));
                        setUpdate(strName,id);
                    }
                    else
                    {
                        int id = int.Parse(studyBLL.command.util.getRequestValue("strId"));
                        setDelete(id);
                    }
                }
                // The list is built after the edit or delete, so it shows the result of that
                // change.
                getFriendType();
            }
        }

        #region 删除分组
        private void setDelete(int id)
        {
            z_friend.deleteFriendType(id, UId);
            z_cache.RemoveObject("ft" + UId.ToString());
        }

        private void setUpdate(string strName,int id)
        {
            z_friend.updateFriendType(id, strName, UId);
            z_cache.RemoveObject("ft" + UId.ToString());
        }
        #endregion

        #region 查询
        private void getFriendType()
        {
            // getFriendTypeNoPublic returns a DataSet, and only its first table is used.
            DataTable dt = z_friend.getFriendTypeNoPublic(UId).Tables[0];
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                // j stays one above i, so row n has tr id n and a text box with id n+1. For
                // example, the first row is tr 1 with input 2.
                int j = 2;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr id=" + i + ">"+
                        "<td align='center' style='width: 210px; height: 32px; border-bottom: #999999 1px dashed;' ><input id=" + j + " type='text'  value='" + HttpUtility.HtmlEncode(dr["ftName"].ToString()) + "' maxlength='8' /></td>");

                    sb.Append("<td align='center' style='width: 210px; height: 32px; border-bottom: #999999 1px dashed;' >");
                    // setUpdates receives the text box id and the ftId, and setDelete receives the
                    // row id and the ftId.
                    sb.Append("<a href='javascript:setUpdates(" + j + "," + dr["ftId"]+")'>修改</a> / ");
                    sb.Append("<a href='javascript:setDelete(" + i + "," + dr["ftId"] + ")'>删除</a><td></tr>");
                    i++;
                    j++;
                }
            }
            else
            {
                sb.Append("<tr><td colspan='2' align='left' style='height: 20px;' ><span style='color:#999999'>您现在暂无好友分组,请进行增加!</span></td></tr>");
            }
            strText = sb.ToString();
        }
        #endregion

        #region 增加
        protected void Button1_Click(object sender, EventArgs e)
        {
            string bgStyleName = strType.Text.ToString();
            // Only an empty string is rejected. The text is not trimmed, so a name of spaces is
            // added.
            if (bgStyleName.Equals(""))
            {
                Label1.Text = "分组名称不能为空";
            }
            else
            {
                z_friend.addFriendType(UId, bgStyleName);
                strType.Dispose();
                strType.Text = String.Empty;
                Label1.Text = "";
                // The cache entry is cleared before the list is rebuilt.
                z_cache.RemoveObject("ft" + UId.ToString());
                //重新获取分组
                getFriendType();
            }
        }
        #endregion
    }
}
