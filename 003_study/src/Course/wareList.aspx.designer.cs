namespace study.Course
{
    public partial class wareList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button bgDelete;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgMsg;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FileToDelete;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden strUrl;
    }
}
