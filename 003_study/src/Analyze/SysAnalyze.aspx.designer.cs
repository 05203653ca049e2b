namespace study.Analyze
{
    public partial class SysAnalyze
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imageShow;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgCourTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgCourse;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgExamTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgArrange;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgShare;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgExam;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgStu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTea;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgVote;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgNotify;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
