namespace study.Share
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imageShow;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgText;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button2;
        protected global::studyWeb.Control.Page pages;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
