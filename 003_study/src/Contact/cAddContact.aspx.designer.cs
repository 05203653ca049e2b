namespace study.Contact
{
	public partial class cAddContact
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgName;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgRelName;
		protected global::System.Web.UI.WebControls.DropDownList bgType;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgMobile;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgPhone;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgFaci;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgQQ;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgEmail;
		protected global::System.Web.UI.HtmlControls.HtmlInputText bgAddress;
		protected global::System.Web.UI.WebControls.TextBox bgComent;
		protected global::System.Web.UI.WebControls.Button bgSubmit;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
	}
}
