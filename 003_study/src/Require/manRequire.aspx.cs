/*
 * Lists requirement records for the current company, with paging, search and deletion. Teacher
 * assistants see every record, can delete one through an rId query parameter, and get edit links
 * for pending records. Other roles see only their own records, through a uId condition appended to
 * the where fragment. The search button rebuilds the list with a name condition added to that
 * fragment.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using studyBLL.command;
using studyBLL;

namespace study.Require
{
    public class manRequire : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl imageShow;
        protected HtmlInputText bgName;
        protected HtmlInputButton Button1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        private int pageIndex = 0;          //页数
        private int pageSize = 10;          //指定每页显示条数
        private int rows = 0;               //查询到的总行数

        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            int rId;
            string strWhere;
            if (Page.IsPostBack) return;
            if (Request.QueryString["page"] != null)
            {
                pageIndex = int.Parse(util.getRequestValue("page"));
            }
            // Deletion runs only for the TeacherAssistant role. It runs before the list is loaded,
            // so the removed record is already absent from the page that follows.
            if (Request.QueryString["rId"] !=null && UserRoleId == (int)Role.TeacherAssistant)
            {
                rId = util.toInt(util.getRequestValue("rId"));
                deleReuird(rId, UserCompanyId);
                
            }
            strWhere = "";
            // For another role with UId 42 the fragment becomes " and uId=42"; for a teacher
            // assistant it stays empty.
            if (UserRoleId != (int)Role.TeacherAssistant) strWhere = " and uId=" + UId;
            getRequire(pageIndex, pageSize, ref rows, UserCompanyId,strWhere);
        }

        private void deleReuird(int rId,int companyId)
        {
            int result = z_require.deleRequireById(rId, companyId);
            // A zero or negative result leaves bgMsgs unchanged.
            if (result > 0) bgMsgs.Value = "删除成功";
        }
        /// <summary>
        /// 获取用户需求
        /// </summary>
        private void getRequire(int index, int size, ref int rows, int companyId,string where)
        {
            DataTable results = z_require.getRequire(index, size, ref rows, companyId, where);
            StringBuilder sbn = new StringBuilder();
            if (results.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow item in results.Rows)
                {
                    string rId = item["rId"].ToString();
                    sbn.Append("<dd style='width: 5.0%; _width:4.7%;'>" + i + "</dd>\n");
                    sbn.Append("<dd style='width: 24%;'>" + HttpUtility.HtmlEncode(item["rName"].ToString()) + "</dd>\n");
                    sbn.Append("<dd style='width: 12%;'><a href='/User/uMain.aspx?uId=" + item["uId"].ToString() + "'>"+HttpUtility.HtmlEncode(item["uReal"].ToString())+"</a></dd>\n");
                    sbn.Append("<dd style='width: 13%;'>" + util.format(item["rDateTime"].ToString(),"d") + "</dd>\n");
                    // convertString turns the rStutas status code into a display label.
                    sbn.Append("<dd style='width: 7%;'>" + convertString(item["rStutas"].ToString()) + "</dd>\n");
                    sbn.Append("<dd style='width: 12%;'><a href='/User/uMain.aspx?uId=" + item["rExam_uId"].ToString() + "'>" + HttpUtility.HtmlEncode(item["rExam_Real"].ToString()) + "</a></dd>\n");
                    sbn.Append("<dd style='width: 13%;'>" + util.format(item["rExam_Time"].ToString(), "d") + "</dd>\n");
                    // Default actions for non-assistants: view is a link, while edit and delete
                    // are plain text.
                    string str = "<a href='###' onclick=veiwRequireExam(" + rId + ",0)>查看</a> | 编辑 | 删除";
                    if (UserRoleId == (int)Role.TeacherAssistant)
                    {
                        
                        // Edit is linked only while the status is "0" (pending), whereas
                        // assistants get a delete link at every status.
                        if (item["rStutas"].ToString().Equals("0"))
                        {
                            str = "<a href='###' onclick=veiwRequireExam(" + rId + ",0)>查看</a> | <a href='addRequire.aspx?rId="+rId+"'>编辑</a> | <a href='###' onclick=deleRequire_id(" + rId + ")>删除</a>";
                        }
                        else
                        {
                            str = "<a href='###' onclick=veiwRequireExam(" + rId + ",0)>查看</a> | 编辑 | <a href='###' onclick=deleRequire_id(" + rId + ")>删除</a>";
                        }
                        
                    }
                    sbn.Append("<dd style='width: 13%;'>" + str + "</dd>\n");
                    i++;
                }
            }
            else
            {
                sbn.Append("<dd style='width: 5.0%; _width:4.7%;'></dd>\n");
                sbn.Append("<dd style='width: 90%;color:red'>没有找到可用的数据</dd>\n");
            }
            strText = sbn.ToString();
            // The pager appears only when the total exceeds one page, for example 11 rows at size
            // 10.
            if (rows > size) pages.showPage(rows, index, size, "manRequire.aspx", "");
        }

        /// <summary>
        /// "1" maps to passed and "2" to rejected; every other value, including "0" and empty, maps
        /// to pending.
        /// </summary>
        private string convertString(string v)
        {
            string str = "待审";
            if (v.Equals("1")) str = "已通过";
            if(v.Equals("2"))str = "不通过";
            return str;
        }

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string where = util.protectString(bgName.Value.ToString());
            // protectString is applied to the typed text first. An empty result ends the handler
            // without rebuilding the list.
            if (string.IsNullOrEmpty(where)) return;
            where = " and rName like '%" + where+ "%'";
            if (UserRoleId != (int)Role.TeacherAssistant) where =where+ " and uId=" + UId;
            // pageIndex is still 0 here because Page_Load returns before reading the page
            // parameter on postback, so a search shows the first page of matches.
            getRequire(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }
}
}
