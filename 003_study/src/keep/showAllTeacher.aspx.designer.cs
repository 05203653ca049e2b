namespace study.keep
{
	public partial class showAllTeacher
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
