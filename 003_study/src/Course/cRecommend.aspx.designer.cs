namespace study.Course
{
    public partial class cRecommend
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::studyWeb.Control.Page pages;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
