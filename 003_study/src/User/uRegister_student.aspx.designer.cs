namespace study.User
{
    public partial class uRegister_student
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    }
}
