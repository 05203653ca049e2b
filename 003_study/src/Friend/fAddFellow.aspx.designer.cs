namespace study.Friend
{
    public partial class fAddFellow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label bgMsg;
        protected global::System.Web.UI.WebControls.TextBox bgCont;
        protected global::System.Web.UI.WebControls.Button bgSubmit;
    }
}
