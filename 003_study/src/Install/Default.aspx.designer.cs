namespace study.Install
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl minMeun;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgName;
        protected global::System.Web.UI.WebControls.DropDownList bgSex;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgAge;
        protected global::System.Web.UI.WebControls.Button bgSubJiben;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword bgOldPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword bgNewPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword bgNewPassCheck;
        protected global::System.Web.UI.WebControls.Button bgSubPass;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bgMsgPwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgQQ;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgPhone;
        protected global::System.Web.UI.WebControls.DropDownList bgXueli;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgLocation;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgHobby;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgIdol;
        protected global::System.Web.UI.HtmlControls.HtmlInputText bgAssess;
        protected global::System.Web.UI.WebControls.Button bgMinuteSub;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
