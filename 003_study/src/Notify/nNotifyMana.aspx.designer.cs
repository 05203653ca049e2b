namespace study.Notify {
    
    
    public partial class nNotifyMana {
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl bgButtons;
        
        protected studyWeb.Control.Page showdata;
    }
}
