namespace study.Friend {
    
    
    public partial class fProperty {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label bgMsg;
        protected System.Web.UI.WebControls.DropDownList bgType;
        protected System.Web.UI.WebControls.Button bgSubmit;
    }
}
