/*
 * Creates a poll from the form when the submit button is clicked. The vote record is added first
 * and, if that returns a positive value, each nonempty answer among the ten fields is added under
 * it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace study.Vote
{
    public partial class vAdd_Vote : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            addVote();
        }
        private void addVote()
        {
            string strTopic = topic.Value.ToString().Trim();
            string strIntro = intro.Value.ToString().Trim();
            string timeEnd = bgEnd.Value.ToString();
            int multi = 1;


            // An empty topic aborts silently, with no message.
            if (string.IsNullOrEmpty(strTopic)) return;
            // The type field must hold an integer or int.Parse throws.
            int maxCount = int.Parse(type.Value.ToString());
            string[] strArr = new string[]
            {
                answer1.Value.ToString().Trim(),
                answer2.Value.ToString().Trim(),
                answer3.Value.ToString().Trim(),
                answer4.Value.ToString().Trim(),
                answer5.Value.ToString().Trim(),
                answer6.Value.ToString().Trim(),
                answer7.Value.ToString().Trim(),
                answer8.Value.ToString().Trim(),
                answer9.Value.ToString().Trim(),
                answer10.Value.ToString().Trim()
            };

            // Any maximum above 1 sets multi to 2; for example, 3 allowed choices give 2, while 1
            // keeps the default of 1.
            if (maxCount > 1) multi = 2;
            int result = studyBLL.z_Vote.addVote(strTopic, System.DateTime.Now.ToString(), timeEnd, maxCount, multi, this.UId, this.UserCompanyId, strIntro);
            if (result > 0)
            {
                // Blank answers are skipped and the order is kept; for example, if answers 1, 2
                // and 5 are filled, three options are added in that order.
                for (int i = 0; i < strArr.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strArr[i].ToString()))
                    {
                        studyBLL.z_Vote.addSub_Vote(strArr[i].ToString(), result);
                    }
                }
                bgMsgs.Value = "发表成功";
            }
        }
    }
}
