/*
 * Fills eight summary counters on the statistics page for the signed-in user's company. It runs
 * only on the first, non-postback load. getInfo asks z_analyze.getSysAnalyze for a DataSet and
 * reads one value from the first row of each of its first eight tables, in a fixed order,
 * appending a unit word to each.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL.command;
using studyBLL;
using System.Data.SqlClient;

namespace study.Analyze
{
    public partial class SysAnalyze : pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the counters rendered earlier are kept, so the query runs only on the
            // initial request.
            if (IsPostBack) return;
            getInfo(UserCompanyId);
        }

        private void getInfo(int companyId)
        {
            DataSet ds = studyBLL.z_analyze.getSysAnalyze(companyId);
            // A null DataSet leaves every counter untouched. Tables are read by position, so table
            // i must hold the column named on its line, and each must have at least one row for
            // Rows[0].
            if (ds != null)
            {
                bgCourse.InnerHtml           = ds.Tables[0].Rows[0]["course"].ToString() + " 门";
                bgArrange.InnerHtml          = ds.Tables[1].Rows[0]["arrange"].ToString() + " 门";
                bgShare.InnerHtml            = ds.Tables[2].Rows[0]["share"].ToString() + " 条";
                bgExam.InnerHtml             = ds.Tables[3].Rows[0]["exam"].ToString() + " 道";
                bgStu.InnerHtml              = ds.Tables[4].Rows[0]["stu"].ToString() + " 人";
                bgTea.InnerHtml              = ds.Tables[5].Rows[0]["tea"].ToString() + " 人";
                bgVote.InnerHtml             = ds.Tables[6].Rows[0]["vote"].ToString() + " 条";
                bgNotify.InnerHtml           = ds.Tables[7].Rows[0]["notify"].ToString() + " 条";
            }
        }
    }
}
