namespace study.Install
{
    public partial class iLogo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl minMeun;
        protected global::System.Web.UI.WebControls.Image imgphoto;
        protected global::System.Web.UI.WebControls.Image ImageIcon;
        protected global::System.Web.UI.WebControls.Button btn_Image;
        protected global::System.Web.UI.WebControls.TextBox txt_width;
        protected global::System.Web.UI.WebControls.TextBox txt_height;
        protected global::System.Web.UI.WebControls.TextBox txt_top;
        protected global::System.Web.UI.WebControls.TextBox txt_left;
        protected global::System.Web.UI.WebControls.TextBox txt_DropWidth;
        protected global::System.Web.UI.WebControls.TextBox txt_DropHeight;
        protected global::System.Web.UI.WebControls.TextBox txt_Zoom;
        protected global::System.Web.UI.WebControls.FileUpload fuPhoto;
        protected global::System.Web.UI.WebControls.Button btnUpload;
    }
}
