/*
 * Adds or edits one synchronous question record, which has a name, a start date and an end date.
 * On first load, an "aid" query value switches the page to edit mode: the record is read for the
 * user's company, the three inputs are filled and the button caption becomes "修改". On submit, that
 * caption decides whether the update or the add call runs. A positive row count puts a result
 * message into the hidden bgMsgs field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using studyBLL;
using studyBLL.command;

namespace study.Answer
{
    /// <summary>
    /// 添加同步提问
    /// </summary>
    public class addAnswer : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl showMeg;
        protected HtmlInputText bgCName;
        protected HtmlInputText bgStart;
        protected HtmlInputText bgEnd;
        protected Button bgSubmit;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// 页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
               //获取提问Id
               if(Request.QueryString["aid"]!=null)
               {
                   // The id is converted through util.toInt and then looked up together with the
                   // current user's company id.
                   int aId = util.toInt(Request.QueryString["aid"].ToString());
                   getAnswerById(aId,this.UserCompanyId);
                   this.bgSubmit.Text = "修改";
               }
            }
         }
        //获取课件提问的相关数据
        private void getAnswerById(int aId,int companyId)
        {
             DataTable data = z_answers.getAnswersById(aId, companyId);
             // Only the first row is read, so an empty result for this id and company throws here.
             this.bgCName.Value = data.Rows[0]["aName"].ToString();
             // Both dates are formatted with the "d" pattern, so the inputs show the date part
             // only.
             this.bgStart.Value = util.format(data.Rows[0]["aStartTime"].ToString(), "d");
             this.bgEnd.Value = util.format(data.Rows[0]["aEndTime"].ToString(), "d");
        }


        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            string aName = this.bgCName.Value.ToString().Trim();
            string start = this.bgStart.Value.ToString();
            string end = this.bgEnd.Value.ToString();
            //判断是田间课件提问还是修改课件提问
            if (string.IsNullOrEmpty(aName)) return;
            //判断是修改课件提问
            if (this.bgSubmit.Text.ToString().Equals("修改"))
            {
                // The id is read again from the query string on postback rather than kept from
                // Page_Load.
                int aId = util.toInt(Request.QueryString["aid"].ToString());
                int rs = z_answers.updateAnswers(aName, this.UserCompanyId, start, end, aId);
                // A row count of zero or less leaves bgMsgs unchanged, so no message is shown.
                if (rs > 0) this.bgMsgs.Value = "修改成功";
            }
            else
            {
                //添加课件提问
                int rs = z_answers.addAnswers(aName, this.UId, this.UserRealName, this.UserCompanyId, start, end);
                if (rs > 0) this.bgMsgs.Value = "增加成功";
            }
        }
    }
}
