namespace study.Message {

    public partial class mSedBox {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::studyWeb.Control.Page pages;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
