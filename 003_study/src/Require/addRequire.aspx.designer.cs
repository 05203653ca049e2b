namespace study.Require
{
    public partial class addRequire
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showMeg;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgCName;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea bgContext;
        protected global::System.Web.UI.WebControls.Button bgSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
