namespace study.Course
{
    public partial class cAddCourse
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showMeg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgDiv;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgCName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgFriend;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txt_userids;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTeachers;
        protected global::System.Web.UI.HtmlControls.HtmlSelect bgType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgEnd;
        protected global::System.Web.UI.WebControls.TextBox bgComment;
        protected global::System.Web.UI.WebControls.Button bgSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
