namespace study.Course
{
    public partial class cList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imageShow;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgText;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected global::studyWeb.Control.Page pages;
    }
}
