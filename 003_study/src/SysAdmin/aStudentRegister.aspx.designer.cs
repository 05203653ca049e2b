namespace study.SysAdmin
{
    public partial class aStudentRegister
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm stuForm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl stu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl stuImage;
        protected global::System.Web.UI.HtmlControls.HtmlInputText uName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword stuPwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword stuPwdOk;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText stuRealName;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton man;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton woman;
        protected global::System.Web.UI.HtmlControls.HtmlInputText stuAge;
        protected global::System.Web.UI.HtmlControls.HtmlInputText stuPhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit sumit;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
