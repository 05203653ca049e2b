namespace study.SysAdmin
{
	public partial class aBackUpData
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
