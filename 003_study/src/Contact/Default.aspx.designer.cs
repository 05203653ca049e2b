namespace study.Contact
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox bgScerh;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::studyWeb.Control.Page pages;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
