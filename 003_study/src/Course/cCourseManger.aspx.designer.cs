namespace study.Course {

    public partial class cCourseManger {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;

        protected global::System.Web.UI.HtmlControls.HtmlInputText bgText;

        protected global::System.Web.UI.HtmlControls.HtmlSelect bgType;

        protected global::System.Web.UI.HtmlControls.HtmlInputButton bgSelect;

        protected global::studyWeb.Control.Page pages;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
