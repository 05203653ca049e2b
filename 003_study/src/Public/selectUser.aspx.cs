/*
 * Two-list user picker used as a dialog. Page_Load fills the left list lbx_List from the t query
 * value, which selects teachers, students or all users of the user's company. Button1 and Button2
 * move items between the left list and the chosen list lbx_Select, and after each move
 * CreateReturn copies the chosen items into hidden fields. Button3 rebinds the left list through a
 * name search. Button4 writes the chosen names and ids into the parent form fields named by the n
 * and i query values and closes the dialog.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Text;
using studyWeb;
using studyBLL.command;
using studyBLL;
namespace study.Public
{
    public partial class selectUser : pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["t"] != null)
                {
                    string type = util.getRequestValue("t");//t:查找老师      u:查找学生       a:全部人员
                    // An empty where string means no extra filter on the all-users query.
                    getInfos(type, UserCompanyId, "");
                }
            }
        }
        //将数据绑定到listbox
        private void getInfos(string type, int companyId, string where)
        {
            DataTable dt = null;
            // Teacher lookups switch both lists to single selection; the other types keep the mode
            // set in markup.
            if (type.Equals("t"))
            {
                dt = z_userinfo.getAllTeacher(companyId).Tables[0];
                lbx_List.SelectionMode = ListSelectionMode.Single;
                lbx_Select.SelectionMode = ListSelectionMode.Single;
            }
            if (type.Equals("u"))
            {
                dt = z_userinfo.GetAllTeaRec(companyId,(int)Role.Student);
            }
            if (type.Equals("a"))
            {
                // The where text is passed on as a fragment appended to the all-users query, as
                // Button3's " and uRealName like ..." shows.
                dt = z_userinfo.getAllUser(companyId,where);
            }
            lbx_List.DataSource = dt;
            lbx_List.DataTextField = "uRealName";
            lbx_List.DataValueField = "uId";
            lbx_List.DataBind();
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            string infoId = "", infoName = "";
            // Joins the items and drops the trailing comma: items (Li,5) and (Wang,9) give
            // "Li,Wang" and "5,9".
            for (int i = 0; i < lbx_Select.Items.Count; i++)
            {
                infoName += lbx_Select.Items[i].Text + ",";
                infoId += lbx_Select.Items[i].Value + ",";
            }
            if (infoName.Length > 0)
                infoName = infoName.Substring(0, infoName.Length - 1);
            if (infoId.Length > 0)
                infoId = infoId.Substring(0, infoId.Length - 1);
            //返回值类型
            string formName = "", infoType = "";
            if (Request.QueryString["n"] != null)
            {
                formName = util.getRequestValue("n"); //上一页的组件name

                infoType = util.getRequestValue("i"); //接收人id隐藏域的id
            }
            // With nothing chosen, no script is sent and the dialog stays open.
            if (!string.IsNullOrEmpty(infoName) && !string.IsNullOrEmpty(infoId))
            {
                string strValue = "parent.form1[" + toJsString(formName) + "].value=" + toJsString(infoName) + ";";
                strValue += "parent.form1[" + toJsString(infoType) + "].value=" + toJsString(infoId) + ";";
                strValue += "new parent.dialog().reset();";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>" + strValue + "</script>");
            }
        }
        //生成带引号的脚本字符串
        private static string toJsString(string value)
        {
            StringBuilder sb = new StringBuilder("'");
            foreach (char c in value ?? "")
            {
                if (c == '\'' || c == '"' || c == '\\' || c == '<' || c == '>' || c == '&' || c < 0x20 || c > 0x7e)
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                else
                    sb.Append(c);
            }
            sb.Append("'");
            return sb.ToString();
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            // The search text is passed through protectString before it is placed in the LIKE
            // fragment; empty text leaves the list as it is.
            string bgValues = util.protectString(bgName.Value.ToString().Trim());
            if (string.IsNullOrEmpty(bgValues)) return;
            string type = "";
            if (Request.QueryString["t"] != null)
            {
                type = util.getRequestValue("t");
            }
            // For example, a search for Li produces " and uRealName like '%Li%'".
            getInfos(type, UserCompanyId, " and uRealName like '%" + bgValues + "%'");
        }

        //清除listbox右边已被选取的项。在左边添加回来
        private void ClearRightSelect()
        {
            // Items are gathered first and removed afterwards, because removing inside the foreach
            // would change the collection while it is being enumerated.
            ArrayList lt = new ArrayList();
            foreach (ListItem li in lbx_Select.Items)
            { if (li.Selected == true) { li.Selected = false; lbx_List.Items.Add(li); lt.Add(li); } }
            for (int i = 0; i < lt.Count; i++)
            { lbx_Select.Items.Remove((ListItem)lt[i]); }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //单选时
            if (lbx_Select.SelectionMode == ListSelectionMode.Single)
            {
                // In single mode, the previous pick goes back to the left list first, so the new
                // pick replaces it.
                ClearRightSelect();
            }
            ArrayList li1 = new ArrayList();
            int j = 0;
            foreach (ListItem li in lbx_List.Items)
            {

                if (li.Selected == false) { continue; }

                j = 0;
                //先检查lbx_Select中是否存在相同项，有时跳出循环
                for (int o = 0; o < lbx_Select.Items.Count; o++)
                {
                    // Duplicates are detected by Value, and an item already chosen stays in the
                    // left list.
                    if (lbx_Select.Items[o].Value == li.Value)
                    {
                        j = 1;
                        break;
                    }
                }
                //该项不同时，添加到lbx_Select
                if (j == 0)
                {
                    // An exception from Add is swallowed, and that item is then neither recorded
                    // nor removed from the left list.
                    try
                    {
                        lbx_Select.Items.Add(li);
                        li1.Add(li);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            //移除left中的item      
            for (int p = 0; p < li1.Count; p++)
            {
                lbx_List.Items.Remove((ListItem)li1[p]);
            }
            // Keeps bgUserIds and bgUserNames in step with the chosen list after every move.
            CreateReturn();
        }
        //生成返回值
        private void CreateReturn()
        {
            string infoId = "", infoName = "";
            for (int i = 0; i < lbx_Select.Items.Count; i++)
            {
                infoName += lbx_Select.Items[i].Text + ",";
                infoId += lbx_Select.Items[i].Value + ",";
            }
            if (infoName.Length > 0)
                infoName = infoName.Substring(0, infoName.Length - 1);
            if (infoId.Length > 0)
                infoId = infoId.Substring(0, infoId.Length - 1);
            bgUserIds.Value = infoId;
            bgUserNames.Value = infoName;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            ArrayList li1 = new ArrayList();
            foreach (ListItem li in lbx_Select.Items)
            {
                if (li.Selected == false) { continue; }
                // Moves the selected chosen items back to the left list, again removing them only
                // after the loop ends.
                lbx_List.Items.Add(li);
                li1.Add(li);
            }
            for (int j = 0; j < li1.Count; j++)
            {
                lbx_Select.Items.Remove((ListItem)li1[j]);
            }
            CreateReturn();
        }
    }
}
