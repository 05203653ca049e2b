namespace study.Notify
{
    public partial class nShowNotify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgAssist;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgContent;
    }
}
