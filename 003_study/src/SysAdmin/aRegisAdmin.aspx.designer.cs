namespace study.SysAdmin
{
    public partial class aRegisAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText adminName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword pwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword pwdOk;
        protected global::System.Web.UI.HtmlControls.HtmlSelect stype;
        protected global::System.Web.UI.HtmlControls.HtmlInputText realName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText phone;
        protected global::System.Web.UI.HtmlControls.HtmlInputText email;
        protected global::System.Web.UI.HtmlControls.HtmlInputText address;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit enter;
    }
}
