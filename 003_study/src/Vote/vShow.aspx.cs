/*
 * Shows one vote with its title, limit, deadline and options, and records the current user's
 * choices. getVote expects three tables from z_Vote.getVoteById: vote details, per-option counts
 * and the total count. It renders options into strText and bar widths into strvv as a JavaScript
 * object literal. It also stores whether the user already voted. Button1_Click reads
 * comma-separated option ids from bgIds and saves them with addVote_User.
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

namespace study.Vote
{
    public class vShow : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlInputHidden bgStatus;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl Span1;
        protected HtmlGenericControl imageShow;
        protected Button Button1;
        protected HtmlGenericControl bgTitle;
        protected HtmlGenericControl bgType;
        protected HtmlGenericControl bgEnd;
        protected HtmlGenericControl bgComment;
        protected HtmlInputHidden bgMsgs;
        protected HtmlInputHidden bgMaxCount;
        protected HtmlInputHidden bgIds;
        protected HtmlInputHidden bgId;
        protected HtmlInputHidden bgIsSub;

        /// <summary>
        /// Filled by getVote with option rows; stays empty when no vId is given or the DataSet is
        /// null.
        /// </summary>
        protected string  strText = "";
        /// <summary>
        /// Object literal such as {'length1':38.75,'length2':155}; each key matches the id of a bar
        /// div rendered below.
        /// </summary>
        protected string strvv = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["vId"] != null)
                {
                    int id = util.toInt(util.getRequestValue("vId"));
                    getVote(id, UserCompanyId);
                }
            }
        }

        #region 方法
        private void getVote(int vId, int companyId)
        {
            DataSet ds = z_Vote.getVoteById(companyId, vId);
            // With no DataSet the method returns before touching any control, so strText stays
            // empty.
            if (ds == null) return;
            DataTable vote = ds.Tables[0];
            DataTable count = ds.Tables[1];
            DataTable total = ds.Tables[2];
            StringBuilder strb = new StringBuilder();
            if (vote.Rows.Count > 0)
            {
                // Defaults to 1, which renders radio buttons; a vType above 1 renders checkboxes.
                Int32 type = 1;
                foreach (DataRow row in vote.Rows)
                {
                    bgTitle.InnerText = row["vTitle"].ToString();
                    bgType.InnerHtml = "  &nbsp;(最多可选" + row["vMaxCount"] + "项)";
                    bgComment.InnerText = row["vComment"].ToString();
                    // Once the end time has passed, the vote button is disabled and a red "ended"
                    // notice replaces the end date.
                    if (System.DateTime.Compare(DateTime.Now, DateTime.Parse(row["vEndTime"].ToString())) > 0)
                    {
                        bgEnd.InnerHtml = "<span style='color:red'>投票已结束</span>";
                        Button1.Enabled = false;
                    }
                    else
                        bgEnd.InnerHtml = "结束时间：" + util.format(row["vEndTime"].ToString(),"d");
                    type = int.Parse(row["vType"].ToString());
                    bgMaxCount.Value = row["vMaxCount"].ToString();
                }
                int index = 1;
                // The overall vote count is the first cell of the third table; int.Parse throws if
                // that table is empty.
                int totalCount = int.Parse(total.Rows[0][0].ToString());
                double number=0;
                string jsData = "{";
                foreach (DataRow row in count.Rows)
                {
                    // Bar width is scaled to 155 pixels: 5 of 20 votes gives 5/20*155 = 38.75.
                    // When totalCount is 0 the value is not recomputed and keeps what it held, 0
                    // before the first row.
                    if (totalCount > 0) 
                        number = double.Parse(row["rows"].ToString()) / totalCount * 155;
                    if (number >= 155)
                        number = 155;
                    // Puts a comma before every key except the first, so the literal stays valid.
                    if (index > 1)
                        jsData += ",'length" + index + "':" + number;
                    else
                        jsData += "'length" + index + "':" + number;
                    strb.Append("<div class='vl1'><div class='l w230 tar'>");
                    strb.Append(HttpUtility.HtmlEncode(row["sTitle"].ToString()) + "</div><div class='ml10 l w180'><div class='tpbg" + index + "'><div class='l' style='margin-top: 0 !important; margin-top: 2px;'>");
                    strb.Append("<img src='../images/vote/v" + index + ".gif'></div>");
                    strb.Append("<div id='length" + index + "' class='l vbg" + index + "' style='width: 0px;'></div>");
                    strb.Append("<div class='l' style='margin-top: 0 !important; margin-top: 2px;'><img src='../images/vote/v" + index + "b.gif'></div>");
                    strb.Append("</div></div><div class='w65 l' style='width: 120px;text-align:left'>");
                    // Percentage as a float: 5 of 20 gives 25. With totalCount 0 and no votes the
                    // division is 0/0, which yields NaN, and the check below replaces that with
                    // "0".
                    float n = float.Parse(row["rows"].ToString()) / totalCount * 100;
                    string nstr = conventTrim(util.trim(n.ToString(), 3));
                    if (nstr.Equals(System.Globalization.NumberFormatInfo.CurrentInfo.NaNSymbol))
                        nstr = "0";
                    strb.Append(row["rows"].ToString() + " 票 ( " + nstr + "% )</div><div class='l'>");
                    if (type > 1)
                        strb.Append("<input name='vote' type='checkbox' value='" + row["sId"].ToString() + "' id='bgChe" + index + "' runat='server' onclick='javascript:inputOnclick(this);'/>");
                    else
                        strb.Append("<input name='vote' type='radio' value='" + row["sId"].ToString() + "' id='bgChe" + index + "' runat='server' onclick='javascript:inputOnclick(this);'/>");
                    strb.Append("</div></div>");
                    index++;
                }
                jsData += "}";
                strvv = jsData;
                // Result of getMyVote_User is passed to the client through bgIsSub.
                int myV =z_Vote.getMyVote_User(vId, UId);//判断是否已经加入了
               bgIsSub.Value=myV.ToString();
            }
            strText = strb.ToString();
        }
        /// <summary>
        /// Keeps only the part before the first '.', so "33.3" becomes "33". Text with no dot, or
        /// with the dot at position 0, is returned unchanged.
        /// </summary>
        private string conventTrim(string inValue)
        {
            if (inValue.IndexOf('.') > 0)
                inValue = inValue.Substring(0, inValue.IndexOf('.'));
            return inValue;
        }
        #endregion

        protected void Button1_Click(object sender, EventArgs e)
        {
            string s = bgIds.Value.ToString();
            // Nothing is saved when no option ids were posted.
            if (string.IsNullOrEmpty(s)) return;
            string[] ss = s.Split(',');
            // vId is read again from the query string, because getVote runs only on the first
            // load.
            int vId = util.toInt(util.getRequestValue("vId"));
            int count = z_Vote.addVote_User(vId, UId, ss);
            // bgId and the success message are set only when addVote_User reports a positive
            // count.
            if (count > 0)
            {
                bgId.Value = vId.ToString();
                bgMsgs.Value = "投票成功";
            }
        }
    }
}
