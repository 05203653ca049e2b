namespace study.Admin
{
    public partial class top
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgShowNames;
    }
}
