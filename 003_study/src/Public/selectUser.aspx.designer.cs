namespace study.Public
{
    public partial class selectUser
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgName;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.ListBox lbx_List;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.ListBox lbx_Select;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgUserIds;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgUserNames;
    }
}
