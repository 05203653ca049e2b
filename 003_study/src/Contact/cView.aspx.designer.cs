namespace study.Contact
{
    public partial class cView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
