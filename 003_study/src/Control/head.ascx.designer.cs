namespace study.Control
{
	public partial class sysHead
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgShowName;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgHelp;
	}
}
