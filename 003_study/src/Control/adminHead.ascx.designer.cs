namespace study.Control
{


    public partial class Head
    {

        protected System.Web.UI.HtmlControls.HtmlGenericControl bgShowNames;


        protected System.Web.UI.HtmlControls.HtmlGenericControl bgHelps;
    }
}
