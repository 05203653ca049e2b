namespace studyWeb.SysAdmin
{
    public partial class aLogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl msg;
        protected global::System.Web.UI.HtmlControls.HtmlInputText name;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox bgCheck;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
    }
}
