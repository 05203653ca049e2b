/*
 * Serves a form for adding a courseware entry to a course or editing an existing one. Page_Load
 * switches the form into edit mode when the query string carries "u": it loads the record named by
 * "cwId" into the inputs and relabels the submit button. On postback, setWare reads that button
 * label to choose between update and insert, so the label is the state that carries the mode from
 * one request to the next. After a successful write, both paths remove the cached "cw" entry for
 * the course in "cId". Students are redirected away before any of this runs.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;

namespace study.Course
{
	/// <summary>
	/// Summary description for cAddCourserWare.
	/// </summary>
	public class cAddCourserWare : pageWeb
	{
        protected HtmlForm form1;
        protected HtmlGenericControl bgTitle;
        protected HtmlGenericControl bgButtons;
        protected HtmlInputText bgCName;
        protected HtmlInputText bgStart;
        protected HtmlInputText bgEnd;
        protected HtmlInputText bgUrl;
        protected HtmlGenericControl bgSelectWare;
        protected Button bgSubmit;
        protected HtmlInputHidden bgMsgs;
        protected HtmlGenericControl showMsg;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (UserRoleId == (int)Role.Student) Response.Redirect("../Initial/myHome.aspx");

            if (!IsPostBack)
            {
                if (Request.QueryString["u"] != null)
                {
                    // "u" only switches on edit mode; the record id itself comes from "cwId", and
                    // int.Parse throws if that value is missing or not numeric.
                    int cwId = int.Parse(util.getRequestValue("cwId"));

                    getCourseWareByWid(cwId);
                  
                    // setWare compares against this exact text on postback, so changing it here
                    // without changing that comparison would send edits down the insert path.
                    bgSubmit.Text = "修改";

                    bgTitle.InnerText = "修改课件";

                    bgSelectWare.InnerText = "";                
                
                }
            }
        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            setWare();
        }

        //课件选择完毕
        private void setWare() 
        {
            string courwareName = bgCName.Value.ToString().Trim();

            string stimes = bgStart.Value.ToString();

            string etimes = bgEnd.Value.ToString();
            string urls = bgUrl.Value.ToString().Trim();

            // Nothing is saved and no message is set when the name or URL is blank; the start and
            // end times are passed on unchecked and may be empty.
            if (!string.IsNullOrEmpty(courwareName) && !string.IsNullOrEmpty(urls))
            {
                if (bgSubmit.Text.ToString().Equals("修改")) 
                {
                    int cwId = int.Parse(util.getRequestValue("cwId"));

                    int cId = int.Parse(util.getRequestValue("cId"));

                    // In edit mode the URL field is stored as typed, while the insert path first
                    // converts it through getWareDoc.
                    int isok = z_course.updateCourseWare(cwId, courwareName, stimes, etimes, urls);

                    // Only a positive result clears the cache and sets the message; the key is
                    // "cw" plus the course id, so course 12 removes "cw12".
                    if (isok > 0) 
                    {
                        //刷新缓存
                        z_cache.RemoveObject("cw" + cId.ToString());

                        bgMsgs.Value = "课件修改成功";
                    }
                       
                
                } else
                {

                    int cId = int.Parse(util.getRequestValue("cId"));

                    // An empty result from getWareDoc counts as a rejected package: the
                    // invalid-ZIP message is shown and nothing is inserted.
                    string cWare = getWareDoc(urls, UId);

                    if (!String.IsNullOrEmpty(cWare)) 
                    {

                        //添加课件
                        int isok = z_course.addCourseWare(cId, courwareName, stimes, etimes, cWare);

                        if (isok > 0)
                        {
                             //刷新缓存
                            z_cache.RemoveObject("cw" + cId.ToString());

                            bgMsgs.Value = "点播课件增加成功";
                        }

                    } 
                    else 
                    {
                        showMsg.InnerText = "不是合法的ZIP压缩包，请确认";
                    }
                }

            }


        }

        //获取课件
        private string getWareDoc(string wareName,int  uId) 
        {
            // The current user's id and the entered name both go to util.getHttpUrl, and its
            // result is returned unchanged.
            return util.getHttpUrl(uId.ToString(), wareName);
        }

        //获取课件信息
        private void getCourseWareByWid(int cwId)
        {
            // Only the first table is read; if it has several rows the last one wins, and with no
            // rows the inputs keep their empty values.
            DataTable dt = z_course.getCourseWareByWid(cwId).Tables[0];

            foreach (DataRow row in dt.Rows)
            {
                bgCName.Value=row["cwName"].ToString();
                // Stored times pass through util.GetStandardDate before they are shown, so the
                // edit form shows that format rather than the raw column text.
                bgStart.Value = util.GetStandardDate(row["cwStartTime"].ToString());
                bgEnd.Value = util.GetStandardDate(row["cwEndtime"].ToString());
                bgUrl.Value = row["cwUrl"].ToString();
            }
        }

	}
}
