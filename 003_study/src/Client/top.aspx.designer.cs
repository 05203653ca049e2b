namespace study.Client
{
    public partial class top
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage bgTitle_Img;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgShowNames;
    }
}
