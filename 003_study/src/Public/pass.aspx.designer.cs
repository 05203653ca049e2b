namespace study.Public
{
    public partial class pass
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgUrl;
    }
}
