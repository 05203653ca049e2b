namespace study.SysAdmin {

    public partial class aRol_management {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
