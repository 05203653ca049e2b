namespace study.Require
{
    public partial class veiwRequireMark
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span2;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea bgContext;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span3;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea bgComment;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
