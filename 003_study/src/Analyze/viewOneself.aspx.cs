/*
 * Displays one user's activity totals. On first load it reads uid and role from the query string
 * and asks z_analyze for a six-table DataSet covering that user within the logged-in user's
 * company. It then writes the first-row value of each table into a span, adding a unit suffix. For
 * any role other than Student, the course and exam headings are replaced with the wording for
 * offered items.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyDAT.lib;
using studyBLL;
using studyBLL.command;
using System.Data.SqlClient;
using studyDAT;

namespace study.Analyze
{
    public class viewOneself : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl bgTitle;
        protected HtmlGenericControl bgCourTitle;
        protected HtmlGenericControl bgCourse;
        protected HtmlGenericControl bgExamTitle;
        protected HtmlGenericControl bgExam;
        protected HtmlGenericControl bgVote;
        protected HtmlGenericControl bgFriend;
        protected HtmlGenericControl bgKeep;
        protected HtmlGenericControl bgConcatn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without uid, nothing is fetched and the spans keep their markup defaults.
                if(Request.QueryString["uid"]!=null)
                {
                    int uid = util.toInt(Request.QueryString["uid"].ToString());
                    int role = util.toInt(Request.QueryString["role"].ToString());
                    // The company comes from the logged-in session rather than the query string,
                    // so the counts are scoped to the viewer's company.
                    getInfo(uid, role,UserCompanyId);
                }
            }
        }

        /// <summary>
        /// 获取个人的统计
        /// </summary>
        private void getInfo(int uid, int role,int companyId)
        {
            DataSet ds = z_analyze.getAnalyze_ByUid(uid, role, companyId);
            if (ds != null)
            {
                if (role != (int)Role.Student)
                {
                    bgExamTitle.InnerHtml = "开设考试";
                    bgCourTitle.InnerHtml = "开设课程";
                }
                // Tables are read by position (0 course, 1 exam, 2 vote, 3 friend, 4 keep, 5
                // contact), and each must hold at least one row.
                bgCourse.InnerHtml = ds.Tables[0].Rows[0]["course"].ToString() + " 门";
                bgExam.InnerHtml = ds.Tables[1].Rows[0]["exam"].ToString() + " 门";
                bgVote.InnerHtml = ds.Tables[2].Rows[0]["vote"].ToString() + " 条";
                bgFriend.InnerHtml = ds.Tables[3].Rows[0]["friend"].ToString() + " 人";
                bgKeep.InnerHtml = ds.Tables[4].Rows[0]["keep"].ToString() + " 条";
                // The contact column feeds the span named bgConcatn.
                bgConcatn.InnerHtml = ds.Tables[5].Rows[0]["contact"].ToString() + " 条";
            }
        }
    }
}
