namespace study.Program
{


    public partial class add_plan
    {

        protected System.Web.UI.HtmlControls.HtmlForm form1;


        protected System.Web.UI.HtmlControls.HtmlGenericControl titles;


        protected System.Web.UI.HtmlControls.HtmlGenericControl showMeg;


        protected System.Web.UI.HtmlControls.HtmlGenericControl bgDiv;


        protected System.Web.UI.HtmlControls.HtmlInputText bgCName;


        protected System.Web.UI.HtmlControls.HtmlInputText bgFriend;


        protected System.Web.UI.HtmlControls.HtmlInputHidden txt_userids;


        protected System.Web.UI.HtmlControls.HtmlGenericControl bgTeachers;


        protected System.Web.UI.HtmlControls.HtmlSelect bgType;


        protected System.Web.UI.HtmlControls.HtmlInputText bgJoin;


        protected System.Web.UI.HtmlControls.HtmlInputText bgCost;


        protected System.Web.UI.HtmlControls.HtmlInputText bgStart;


        protected System.Web.UI.HtmlControls.HtmlInputText bgEnd;


        protected System.Web.UI.WebControls.TextBox bgGoal;


        protected System.Web.UI.WebControls.TextBox bgComment;


        protected System.Web.UI.WebControls.Button bgSubmit;


        protected System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
    }
}
