namespace study.Course
{
    public partial class cWList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rihtTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgButtons;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgCName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTech;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgContent;
        protected global::studyWeb.Control.Page pages;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgCId;
    }
}
