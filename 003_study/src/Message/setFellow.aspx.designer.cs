namespace study.Message {

    public partial class setFellow {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl msg;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
