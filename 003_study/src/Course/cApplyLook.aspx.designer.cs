namespace study.Course
{
	public partial class cApplyLook
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl showCom;
	}
}
