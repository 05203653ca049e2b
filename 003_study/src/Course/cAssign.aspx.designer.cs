namespace study.Course {

    public partial class cAssign {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showMeg;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgCourseInfo;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgCourseName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText bgName;

        protected global::System.Web.UI.HtmlControls.HtmlSelect bgType;

        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Button1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txt_userids;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgFriend;

        protected global::System.Web.UI.HtmlControls.HtmlInputButton bgSubmit;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgAssignList;

        protected global::studyWeb.Control.Page Page1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgCount;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgEndDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgCIds;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTeach;
    }
}
