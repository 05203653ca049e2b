namespace study.Admin
{
    public partial class menuLeft
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::study.Control.sysMenuLeft SysMenuLeft1;
    }
}
