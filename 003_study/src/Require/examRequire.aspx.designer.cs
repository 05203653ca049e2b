namespace study.Require {
    
    
    public partial class examRequire {
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl titles;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl imageShow;
        
        protected System.Web.UI.HtmlControls.HtmlInputText bgName;
        
        protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
        
        protected studyWeb.Control.Page pages;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
