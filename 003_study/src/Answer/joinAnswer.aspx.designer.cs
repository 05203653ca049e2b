namespace study.Answer
{
    public partial class joinAnswer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgIsLock;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgAId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMyUid;
    }
}
