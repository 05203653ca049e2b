/*
 * Shows a plan by pid and lets users other than students review it. Page_Load checks Radio1 by
 * default, hides Button1 when type is 0, and fills the plan fields. For type 0 the radios also
 * reflect the stored status. Button1_ServerClick turns the radio choice into state 1 or 2, ignores
 * comments over 190 characters, and calls markPaln with the user's company, id and real name.
 */
namespace study.Program {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using studyWeb.Control;
    using studyBLL.command;

    public partial class veiwPlan : pageWeb {
        protected void Page_Load(object sender, EventArgs e) {
            if (IsPostBack) return;
            this.Radio1.Checked = true;
            if (Request.QueryString["pid"] != null) {
                // Both values pass through util.toInt rather than int.Parse, so the page is shown
                // whenever pid is present.
                int pid = util.toInt(util.getRequestValue("pid"));
                int type = util.toInt(util.getRequestValue("type"));
                if (type==0) this.Button1.Visible = false;
                getPlan(pid, this.UserCompanyId, type);
            }
        }

        /// <summary>
        /// 通过ID获取计划
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="companyId"></param>
        private void getPlan(int pid, int companyId, int type) {
            DataTable dt = studyBLL.z_plan.getPlanById(pid, companyId, "");
            if (dt.Rows.Count > 0) {
                this.bgTitle.InnerText = dt.Rows[0]["pName"].ToString();
                this.bgContext.Value = dt.Rows[0]["pContext"].ToString();
                this.bgComment.Value = dt.Rows[0]["pExam_comment"].ToString();
                this.bgTeacher.InnerText = dt.Rows[0]["pTeacher_uReal"].ToString();
                this.bgType.InnerHtml = convertType(dt.Rows[0]["pType"].ToString());
                this.bgJoin.InnerHtml = dt.Rows[0]["pJoin"].ToString() + " 人";
                this.bgCost.InnerHtml = dt.Rows[0]["pCost"].ToString() + " 元";
                if (type==0) {
                    // pStutas "0" unchecks Radio1, "1" keeps it and "2" checks Radio2; any other
                    // value leaves the default set in Page_Load.
                    if (dt.Rows[0]["pStutas"].ToString().Equals("0")) this.Radio1.Checked = false;
                    if (dt.Rows[0]["pStutas"].ToString().Equals("1")) this.Radio1.Checked = true;
                    if (dt.Rows[0]["pStutas"].ToString().Equals("2")) this.Radio2.Checked = true;
                }         
            }
        }

        protected void Button1_ServerClick(object sender, EventArgs e) {
            if (UserRoleId == (int)Role.Student) return;
            // The state defaults to 1 and becomes 2 only when Radio2 is checked.
            int state=1;
            if (this.Radio2.Checked) state = 2;
            string comment = this.bgComment.Value.ToString();
            // A comment longer than 190 characters returns without saving and without any message.
            if (comment.Length > 190) return;
            int pId = util.toInt(util.getRequestValue("pid"));

            int result = studyBLL.z_plan.markPaln(
                pId, UserCompanyId, UId, UserRealName, comment, state);

            if (result > 0) this.bgMsgs.Value = "审核成功";

        }

        /// <summary>
        /// 转换类型
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        private string convertType(string v) {
            // "1", "2" and "3" pick the monthly, quarterly and yearly labels; any other value,
            // including "0", falls back to the weekly label.
            string rt = "周度";
            if (v.Equals("1")) rt = "月度";
            if (v.Equals("2")) rt = "季度";
            if (v.Equals("3")) rt = "年度";
            return rt;
        }
    }
}
