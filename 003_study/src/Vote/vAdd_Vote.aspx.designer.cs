namespace study.Vote
{
    public partial class vAdd_Vote
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imageShow;
        protected global::System.Web.UI.HtmlControls.HtmlInputText topic;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea intro;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer4;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer5;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer6;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer7;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer8;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer9;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer10;
        protected global::System.Web.UI.HtmlControls.HtmlSelect type;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgEnd;
        protected global::System.Web.UI.WebControls.Button bgSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
