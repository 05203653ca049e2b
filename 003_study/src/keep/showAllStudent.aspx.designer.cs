namespace study.keep
{
	public partial class showAllStudent
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
