/*
 * Shows one course with its comment list, and lets users post comments and non-student users
 * delete them. On a first load, Page_Load handles a delete request before loading the course, so
 * the list it builds no longer holds the removed comment. getAllComment fetches one DataSet and
 * splits it: getCourseInfo fills the header controls and getCourseCom renders every comment as
 * HTML into strText. After a successful delete or post, the cached "cComment" entry for the course
 * is dropped and the hidden fields bgCId and bgMsgs are set.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using studyBLL;
using studyBLL.command;
using System.Text.RegularExpressions;

namespace study.Course
{
    /// <summary>
    /// 课件评论列表
    /// </summary>
    public class cComment : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl rihtTitle;
        protected HtmlGenericControl bgCName;
        protected HtmlGenericControl bgTech;
        protected HtmlGenericControl bgContent;
        protected TextBox bgComments;
        protected Button bgSubmit;
        protected HtmlInputHidden bgCId;
        protected HtmlInputHidden bgMsgs;

        //用于显示 课件评论列表
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A delete runs only on a non-postback request that carries "de" from a user who
                // is not a Student, the same role check that decides whether getCourseCom shows
                // the delete link; int.Parse throws if mId or cId is not a whole number.
                if (Request.QueryString["de"] != null && UserRoleId != (int)Role.Student)
                {
                    int mId = int.Parse(util.getRequestValue("mId"));
                    int cId = int.Parse(util.getRequestValue("cId"));
                    deleteComment(mId, cId); //删除课件评论
                }
                // This runs after any deletion, so a request such as ?mId=5&de=1&cId=3 deletes
                // comment 5 and then lists course 3 without it.
                if (Request.QueryString["cId"] != null)
                {
                    int cId = int.Parse(util.getRequestValue("cId"));
                    getAllComment(cId); //或者课件的评论
                }
            }

        }

        //删除课件评论
        private void deleteComment(int mId, int cId)
        {
            // Only a positive result counts as success; otherwise the cache is kept and the hidden
            // fields stay empty.
            int rs = z_course.deleteCourseComment(mId, UserCompanyId);
            if (rs > 0)
            {
                //移除缓存中的课件评论
                z_cache.RemoveObject("cComment" + cId.ToString());
                // The hidden fields carry the course id and the success text back in the rendered
                // page.
                this.bgCId.Value = cId.ToString();
                this.bgMsgs.Value = "删除成功";
            }
        }


        //获取课件以及评论列表
        private void getAllComment(int cId)
        {
            // Table 0 must hold the course row and table 1 the comments; both are indexed without
            // checks, so a DataSet with fewer than two tables throws here.
            DataSet ds = z_course.getCourseCommentByAll(cId);
            DataTable cTb = ds.Tables[0];
            DataTable mTb = ds.Tables[1];
            getCourseInfo(cTb, cId);
            getCourseCom(mTb, cId);
        }

        //获取课件评论
        private void getCourseCom(DataTable mTb, int cId)
        {
            StringBuilder builder = new StringBuilder();
            // Each comment row gets its own wrapper div and list; an empty comments table leaves
            // strText as an empty string.
            foreach (DataRow row in mTb.Rows)
            {
                builder.Append("<div class='comments_list' id='comment'>\n" +
                                "<ul id='comment_ul'>\n" +
                                    "<li id='comment_740_li'><div class='avatar48'><a href='/User/uMain.aspx?uId=" + row["uid"].ToString() + "'>");
                // The avatar path is pageWeb.userPath followed by the row's uImgMin value, and the
                // author name is HTML-encoded for the alt text.
                builder.Append("<img src='" + pageWeb.userPath + row["uImgMin"].ToString() + "'  alt='" + HttpUtility.HtmlEncode(row["uRealName"].ToString()) + "' class='avatar' /></a></div>\n");
                builder.Append("<div class='title'><div class='r_option'>\n");
                builder.Append("<a href='#6' >回复</a>");
                // The delete link points back to this page with de=1, the comment's ccId as mId
                // and the current cId, which Page_Load turns into a deleteComment call.
                if (UserRoleId != (int)Role.Student)//判断权限
                {
                    builder.Append("&nbsp;&nbsp;&nbsp;<a href='cComment.aspx?mId=" + row["ccId"].ToString() + "&de=1&cId=" + cId + "'>删除</a>");
                }
                builder.Append("</div>\n"
                    + "<a href='/User/uMain.aspx?uId=" + row["uid"].ToString() + "' id='author_740'>" + HttpUtility.HtmlEncode(row["uRealName"].ToString()) + "</a> <span class='time'>" + util.GetStandardDateTime(row["ccDateTime"].ToString()) + "</span>\n"
                    + " </div>"
                    + "<div class='detail' id='comment_740'>" + row["ccContent"].ToString() + "</div>\n"
                    + "</li>\n"
                    + "</ul></div>");
            }
            this.strText = builder.ToString();
        }


        //课件的类型
        private string type = "1";
        //获取课件的信息
        private void getCourseInfo(DataTable cTb, int cId)
        {
            string title = "课件点播";
            // With several rows the last one wins; with no rows the header controls keep their
            // markup values.
            foreach (DataRow row in cTb.Rows)
            {
                type = row["cType"].ToString();
                // The label stays the default unless cType is "2"; for cType "2" the breadcrumb
                // links to cList.aspx?ctype=2 with the live-class label.
                if (type.Equals("2")) title = "实时课堂";
                //首页顶部的路劲
                this.rihtTitle.InnerHtml = "<a  href='cList.aspx?ctype=" + type + "'>" + title + "</a>&nbsp;&gt;&gt;&nbsp;" +
                    "<a  href='cWList.aspx?cId=" + cId + "'>学习课件</a>";
                this.bgCName.InnerText = row["cName"].ToString();
                this.bgTech.InnerHtml = "<a href='/User/uMain.aspx?uId=" + row["uId"] + "'>" + HttpUtility.HtmlEncode(row["uRealName"].ToString()) + "</a>";
                this.bgContent.InnerText = row["cComment"].ToString();
            }
        }

        /// <summary>
        /// 课件评论的添加
        /// </summary>
        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            // Encoding comes before the emoticon step, so the only raw HTML in the stored text is
            // the image tags added below; encoding non-empty input never yields an empty string,
            // so only blank input returns early.
            string comment = Server.HtmlEncode(this.bgComments.Text.ToString());
            if (string.IsNullOrEmpty(comment)) return;
            //正则表达式自动替换表情
            Regex r = new Regex(@"\[em:\d+\:\]");
            // The pattern matches tokens such as "[em:12:]", and each is replaced by an image tag
            // for ../images/expression/12.gif.
            if (r.IsMatch(comment))
            {
                MatchCollection ms = r.Matches(comment);
                Regex r1 = new Regex(@"\d+");
                foreach (Match match in ms)
                {
                    Match myMatch = r1.Match(match.Value);
                    // Replace swaps every occurrence of the token at once, so a repeated token
                    // seen again later in the loop finds nothing left to replace.
                    comment = comment.Replace(match.Value, @"<img src='../images/expression/" + myMatch.Value + ".gif'/>");
                }
            }
            // The course id is read from the request again, so a postback only works when cId is
            // still present in the request.
            int cId = int.Parse(util.getRequestValue("cId"));
            // The timestamp is DateTime.Now in the current culture's default string format.
            int rs = z_course.addCourseComment(cId, this.UserCompanyId, this.UId, this.UserRealName, comment, DateTime.Now.ToString());
            if (rs > 0)
            {
                //移除缓存中的课件评论
                z_cache.RemoveObject("cComment" + cId.ToString());
                this.bgCId.Value = cId.ToString();
                this.bgMsgs.Value = "您的信息发表成功";
            }
        }
    }
}
