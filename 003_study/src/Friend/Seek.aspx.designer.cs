namespace study.Friend
{
    public partial class Seek
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgAccount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgName;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
