namespace study.Assist
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTab;
        protected global::studyWeb.Control.Page pages;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
