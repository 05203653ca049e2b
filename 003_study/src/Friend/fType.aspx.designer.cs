namespace study.Friend {
    
    
    public partial class fType {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox strType;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Label Label1;
        protected studyWeb.Control.Page pages;
        protected System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
