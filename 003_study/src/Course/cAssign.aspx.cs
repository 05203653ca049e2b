/*
 * Shows one course's details, lists the users assigned to it page by page, and lets the user
 * search for people to add and remove existing assignments. On first load, Page_Load reads the
 * query string in a fixed order: caId with ccId deletes an assignment, cId loads the course header
 * through a ten-minute cache, and page sets the page index. getAssignInfo then renders the
 * assignment rows into strList and a name list into bgAssignList. Button1_ServerClick fills
 * strText with checkbox options from a search and rebuilds the list, and bgSubmit_Click saves the
 * chosen ids using the course name kept in the hidden bgCourseName field. Outcomes are passed back
 * through the hidden bgMsgs and bgCIds fields.
 */
namespace study.Course {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Text;
    using studyWeb.Control;
    using studyBLL.command;

    public partial class cAssign : pageWeb {
        /// <summary>
        /// pageIndex starts at 0 and changes only when the query has a page value; rows is filled
        /// through ref by the data call and decides whether the pager is drawn.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize =5;
        private int rows = 0;
        /// <summary>
        /// Stays 0 when the query has no cId, and getAssignInfo is then called with course 0.
        /// </summary>
        int c_Id = 0;
        /// <summary>
        /// Public so the markup can emit them: strText holds the search checkboxes and strList the
        /// table rows.
        /// </summary>
        public String strText = "";
        public string strList = "";

        protected void Page_Load(object sender, EventArgs e) {
            // Postbacks skip this whole sequence, so each button handler rebuilds what it needs
            // itself.
            if (IsPostBack) return;

            // The deletion runs before the list is built, so the list below already reflects it; a
            // non-numeric caId or ccId throws from int.Parse.
            if (Request.QueryString["caId"] != null) {//删除显示
                int caId = int.Parse(util.getRequestValue("caId"));
                int cId = int.Parse(util.getRequestValue("ccId"));
                deleAssign(caId, cId);
            }

            if (Request.QueryString["cId"] != null) {
                c_Id = int.Parse(util.getRequestValue("cId"));
                getCourseInfo(c_Id);
            }
            
            // Paging links carry cId too, so it is read again together with the page number.
            if (Request.QueryString["page"] != null) {
                pageIndex = int.Parse(util.getRequestValue("page"));
                c_Id = int.Parse(util.getRequestValue("cId"));
            }

            getAssignInfo(c_Id,pageIndex,pageSize,ref rows);
        }

        /// <summary>
        /// 删除权限
        /// </summary>
        /// <param name="caId"></param>
        private void deleAssign(int caId,int cId) {
            // The deletion is scoped to the user's company id, and the hidden fields are set only
            // when the call returns a positive count.
            int result = studyBLL.z_course.deleteCourseAssign(caId, UserCompanyId);
            if (result > 0) {
                this.bgMsgs.Value = "此权限值成功删除";
                this.bgCIds.Value = cId.ToString();
            }
        }

        private void getCourseInfo(int cId) {
            // Each row overwrites the same controls, so with several rows the last one wins; with
            // no rows the header keeps its markup values.
            DataTable dt = getCourseInfos(cId);//缓存
            foreach (DataRow dr in dt.Rows) {
                this.bgCourseInfo.InnerHtml = "<a href='cWList.aspx?cId=" + cId + "'>" +
                    HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a>";
                this.bgTeach.InnerHtml = "<a href='/User/uMain.aspx?uId=" + dr["uId"].ToString() + "'>" 
                    + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</a>";
                this.bgEndDate.InnerText = dr["cEndTime"].ToString();
                this.bgCount.InnerText = dr["counts"].ToString();
                // Kept in a hidden field so bgSubmit_Click can read the name on postback without
                // another lookup.
                this.bgCourseName.Value = dr["cName"].ToString();
            }
        }

        private void getAssignInfo(int cId, int index, int size, ref int rows) {
            // Table 0 feeds the paged table rows and table 1 the name list; rows receives the
            // total count.
            DataSet ds= studyBLL.z_course.getCaassign_UserInfo(cId, index, size, ref rows);
            DataTable dt = ds.Tables[0];
            DataTable dtByStu = ds.Tables[1];

            StringBuilder builder = new StringBuilder();
            StringBuilder builderBystudent = new StringBuilder();

            if (dt.Rows.Count > 0) {
                // Numbering starts at 1 on every page, so it counts within the current page only.
                int intNo = 1;
                foreach (DataRow dr in dt.Rows) {
                    builder.Append("<tr class='booklistTr'>");
                    builder.Append("<td style='width: 9.4%;' class='booklistTd'>" + intNo + "</td>");
                    builder.Append("<td style='width: 30%;' class='booklistTd'>" + dr["uName"].ToString() + "</td>");
                    builder.Append("<td style='width: 30%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</td>");
                    builder.Append("<td style='width: 15%;' class='booklistTd'>" + dr["uSex"].ToString() + "</td>");
                    builder.Append("<td style='width: 15%;' class='booklistTd'>"+
                        "<a href='###' onclick='deleAssign(" + dr["aId"].ToString() + ","+cId+")'>删除</a>"+
                        "</td>");
                    intNo++;
                    builder.Append("</tr>");
                }

                //已分配课程的
                foreach (DataRow dr in dtByStu.Rows) {
                    builderBystudent.Append("<div style='float: left; margin-left: 10px; margin-bottom: 10px;'>");
                    builderBystudent.Append(HttpUtility.HtmlEncode(dr["uRealName"].ToString()));
                    builderBystudent.Append("</div>");
                }
                

            } else {
                builder.Append("<tr class='booklistTr'>");
                builder.Append("<td style='width: 10%;' class=''></td>");
                builder.Append("<td style='width: 90%;color:red' class='' colspan='3'>暂无已分课的学员</td>");
                builder.Append("</tr>");

                builderBystudent.Append("<div style='float: left; margin-left: 10px; margin-bottom: 10px;color:red'>暂无已分课的学员</div>");
            }

            this.bgAssignList.InnerHtml = builderBystudent.ToString();
            this.strList = builder.ToString();

            // The pager appears only when the total exceeds one page: with size 5, 12 rows show it
            // and 5 rows do not; the extra argument keeps cId on the page links.
            if (rows > size)
                this.Page1.showPage(rows, index, size, "cAssign.aspx", "&cId=" + cId);

        }

        /// <summary>
        /// 获取课程信息 要求：读取缓存
        /// </summary>
        /// <param name="cId"></param>
        /// <returns></returns>
        private static DataTable getCourseInfos(int cId) {
            try {
                // One cache entry per course, for example course 7 uses "cour_ass7"; the
                // ten-minute expiration is sliding, so each read extends it.
                string keyValue = "cour_ass" + cId.ToString();
                DataTable dt = null;
                if (System.Web.HttpContext.Current.Cache[keyValue] == null) {
                    dt = studyBLL.z_course.getCourseById(cId, "");
                    System.Web.HttpContext.Current.Cache.Insert(keyValue, dt, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromMinutes(10));
                } else {
                    dt = (DataTable)System.Web.HttpContext.Current.Cache[keyValue];
                }
                return dt;
            } catch (Exception ex) {
                // Any failure is rethrown as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        protected void Button1_ServerClick(object sender, EventArgs e) {
            string name = this.bgName.Value.ToString().Trim();
            // bgType must hold an integer, because a blank or non-numeric value throws from
            // int.Parse.
            int type = int.Parse(this.bgType.Value.ToString());
            getUserInfo(name, type);
            if (Request.QueryString["cId"] != null) {
                c_Id = int.Parse(util.getRequestValue("cId"));
            }
            // The list is rebuilt here because the postback skipped Page_Load; pageIndex is still
            // 0, so the first page is shown.
            getAssignInfo(c_Id, pageIndex, pageSize, ref rows);
        }

        /// <summary>
        /// 获取教师ID，部门学生
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="intType"></param>
        private void getUserInfo(string strName, int intType) {
            // The search is scoped by the current user and company; each match becomes a checkbox
            // named bgCheck whose value is the user id, with ids bgCheck1, bgCheck2 and so on in
            // result order.
            DataTable dt = studyBLL.z_course.getUserIfo_type(strName, UId, intType, UserCompanyId).Tables[0];
            StringBuilder str = new StringBuilder();
            if (dt.Rows.Count > 0) {
                int intcount = 1;
                foreach (DataRow dr in dt.Rows) {
                    str.Append("<div style='float: left; margin-left: 10px; margin-bottom: 10px;'>");
                    str.Append("<input id='bgCheck" + intcount + "' type='checkbox' value=" + dr["uId"].ToString() + " name='bgCheck'/>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()));
                    str.Append(" </div>");
                    intcount++;
                }
            }else {
                str.Append("<div style='float: left; margin-left: 10px; margin-bottom: 10px;color:red;'>没有找到相关的数据，请换个查找条件试试看吧</div>");
            }
            this.strText = str.ToString();
        }

        protected void bgSubmit_Click(object sender, EventArgs e) {
            string friend = this.bgFriend.Value.ToString();
            string student = this.txt_userids.Value.ToString();

            // Nothing is saved when both id fields are empty; the course id comes from the query
            // string rather than from a field.
            if (string.IsNullOrEmpty(friend) && string.IsNullOrEmpty(student)) return;
            if (Request.QueryString["cId"] != null) {
                int cId = int.Parse(util.getRequestValue("cId"));
                string cName = this.bgCourseName.Value.ToString();
                // Both id strings are passed exactly as posted, so their format is left to
                // setCourseAssign_Stu.
                int result = studyBLL.z_course.setCourseAssign_Stu(cId, cName, student, friend);
                if (result > 0) {
                    this.bgMsgs.Value = "课程分配成功";
                    this.bgCIds.Value = cId.ToString();
                }
            }
        }

        
    }
}
