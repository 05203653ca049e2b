/*
 * Has no server-side logic: Page_Load is empty, so the page renders only its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;



namespace study.Course
{
	/// <summary>
	/// Summary description for cSelect.
	/// </summary>
	public class cSelect : System.Web.UI.Page
	{
        protected HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{           
           
		}

       
	}
}
