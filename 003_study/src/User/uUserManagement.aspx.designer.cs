namespace study.User {
    
    
    public partial class uUserManagement {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText findMeg;
        protected System.Web.UI.HtmlControls.HtmlSelect findMode;
        protected System.Web.UI.HtmlControls.HtmlSelect bgSection;
        protected System.Web.UI.WebControls.Button but_submit;
        protected studyWeb.Control.Page showdata;
        protected System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
