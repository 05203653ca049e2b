namespace study.User {

    public partial class uMood {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText bgMode;

        protected global::System.Web.UI.WebControls.Button bgSubmit;
    }
}
