/*
 * Creates a training plan or edits an existing one. On first load it lists the company's teachers
 * as radio buttons in strTeachar. When a pId is in the query, it also loads that plan into the
 * form and relabels the submit button 修改. On submit, the button text decides between updatePlan,
 * using pId from the query, and addPlan, and the result message goes into the hidden field bgMsgs.
 * The start and end dates are stored together as one slash-joined pYtrainDate string.
 */
using System;
using System.Data;
using System.Text;
using studyBLL;

namespace study.Program
{
    public partial class add_plan : studyBLL.command.pageWeb
    {
        protected string strTeachar = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getAllTechar(this.UserCompanyId);  //获取本公司内所有的讲师
                //修改时,获取的pId
                if (Request.QueryString["pId"] != null)
                {
                    int pId = studyBLL.command.util.toInt(Request.QueryString["pId"].ToString());
                    getPlan(pId, this.UserCompanyId);
                    bgSubmit.Text = "修改";
                }
            }
        }

        #region 修改时，获取制定计划的信息
        private void getPlan(int pId, int companyId)
        {
            // The lookup is limited to the user's company.
            DataTable dt = z_plan.getPlanById(pId, companyId, "");
            if (dt.Rows.Count > 0)
            {
                // If more than one row comes back, the last row's values fill the form.
                foreach (DataRow dr in dt.Rows)
                {
                    bgCName.Value =dr["pName"].ToString();
                    bgType.Value = dr["pType"].ToString();
                    bgFriend.Value = dr["pTeacher_uReal"].ToString();
                    txt_userids.Value = dr["pTeacher_uId"].ToString();
                    bgJoin.Value =dr["pJoin"].ToString();
                    bgCost.Value =dr["pCost"].ToString();
                    // The stored string is split into two halves. For example, a/b/c/d/e/f has 6
                    // parts, so start is a/b/c and end is d/e/f. With 5 parts, start gets 2 parts
                    // and end gets 3.
                    string[] time = dr["pYtrainDate"].ToString().Split('/');
                    bgStart.Value = string.Join("/", time, 0, time.Length / 2);
                    bgEnd.Value = string.Join("/", time, time.Length / 2, time.Length - time.Length / 2);
                    bgGoal.Text =dr["pGoal"].ToString();
                    bgComment.Text = dr["pContext"].ToString();
                }
            }
        }
        #endregion

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            string bgCN = bgCName.Value.ToString();
            int bType = studyBLL.command.util.toInt(bgType.Value.ToString());
            string bgF = bgFriend.Value.ToString();
            int bgUsersId = studyBLL.command.util.toInt (txt_userids.Value.ToString());
            int bgJ = studyBLL.command.util.toInt(bgJoin.Value.ToString());
            int bgC =studyBLL.command.util.toInt(bgCost.Value.ToString());
            // Joining with "/" here gives the format that getPlan splits apart.
            string bgTime =bgStart.Value.ToString()+"/"+bgEnd.Value.ToString();
            string bgG = bgGoal.Text.ToString();
            string bgCom = bgComment.Text.ToString();
            // Only the name, teacher name, goal and content are required. The numeric fields go
            // through toInt without any check here.
            if (!string.IsNullOrEmpty(bgCN) && !string.IsNullOrEmpty(bgF) && !string.IsNullOrEmpty(bgG) && !string.IsNullOrEmpty(bgCom))
            {
                //修改
                if (bgSubmit.Text.ToString().Equals("修改"))
                {
                    int pId = studyBLL.command.util.toInt(Request.QueryString["pId"].ToString());
                    int rows = z_plan.updatePlan(pId, this.UserCompanyId, bgCN, bType, bgCom, bgG, bgJ, bgC, bgTime, bgUsersId, bgF);
                    if (rows > 0)
                    {
                         // If no row changed, bgMsgs is left as it was.
                         bgMsgs.Value = "修改成功";
                    }
                }
                else
                {
                    // The new plan records the current user's id and real name as its creator
                    // fields.
                    int rows = z_plan.addPlan(bgCN, bType, bgCom, this.UId, this.UserRealName, this.UserCompanyId, bgG, bgJ, bgC, bgTime, bgUsersId, bgF);
                    if (rows > 0)
                    {
                        bgMsgs.Value = "增加成功";
                    }
                }
            }
        }

         #region 获取所有的讲师
        private void getAllTechar(int companyId)
        {
            DataTable dt = z_userinfo.getAllTeacher(companyId).Tables[0];
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<div style='float: left; margin-left: 10px; margin-bottom: 10px;'>");
                    // All radio buttons share the name bgCheck, so only one can be selected, and
                    // each has the teacher's uId as its value.
                    sb.Append("<input id='bgCheck"+i+"' type='radio' value=" + dr["uId"].ToString() + " name='bgCheck' />" + dr["uRealName"].ToString());
                    sb.Append(" </div>");  
                    i++;
                }
            }
            strTeachar = sb.ToString();
            //如果讲师为空，则提示用户增加讲师
            if (string.IsNullOrEmpty(strTeachar))
                strTeachar = "<div style='float: left; margin-left: 10px; margin-bottom: 10px;color:red'>您还没有增加讲师人员呢！</div>";
        }
        #endregion
    }
}
