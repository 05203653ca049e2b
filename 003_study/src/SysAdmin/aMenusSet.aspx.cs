/*
 * Assigns menu entries to a company and serves two script calls for that page. Every request first
 * builds the checkbox list of all menus into builder, then reads the company id from cId. With
 * updateType=select it replies with the company's current pairs and ends the response. With
 * checkVal it saves a new selection and replies with "True|flag|cid", where flag is 1 when
 * existing rows were deleted first and 0 when it only inserted. The same "mmId|mId" pair format is
 * used by the checkbox values, the select reply and checkVal, so the script can check boxes from
 * the reply and post them back unchanged.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;
using studyBLL.command;

namespace study
{
    public class aMenusSet : sysWeb
    {
        protected HtmlForm form2;

        public StringBuilder builder;
        /// <summary>
        /// cid stays 0 when cId is missing or has no digit, and the save branch below runs only
        /// when cid &gt; 0.
        /// </summary>
        int cid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            builder = getmenus();

            //获得企业id
            if (!string.IsNullOrEmpty(Request.QueryString["cId"]))
            { 
                if(Regex.IsMatch(Request.QueryString["cId"],@"\d+"))
                    cid = int.Parse(Request.QueryString["cId"].ToString());
            }
            
            #region "判断操作状态"
            if (!string.IsNullOrEmpty(Request["updateType"]))
            {
                if (Request["updateType"].ToString() == "select")
                {
                    //查询
                    string resStr = "";
                    DataTable dt = z_menus.getMenuList(cid).Tables[0];
                    for(int i=0;i<dt.Rows.Count;i++)
                    {
                        // Each row adds "mmId|mId,", so rows (2,5) and (2,6) give "2|5,2|6," with
                        // a trailing comma.
                        resStr=resStr+dt.Rows[i]["mmId"]+"|"+dt.Rows[i]["mId"]+",";
                    }
                    Response.Write(resStr);
                    Response.Flush();
                    // Response.End stops the page here, so this reply carries no page markup.
                    Response.End();
                }
            }

            string checkVal = Request["checkVal"];
            if (!string.IsNullOrEmpty(checkVal))
            {
                // checkVal "2|5,2|6" splits into "2|5" and "2|6", and each of those is split on
                // '|' into the two ids for InsertZMC.
                string[] arr = checkVal.Split(',');
                if (cid > 0)
                {
                    bool issignal=false;
                    //判断是否是首次配置
                    if (z_menus.IsFirstDataSet(cid))
                    {
                        // When IsFirstDataSet is true, the existing rows are deleted before
                        // inserting. If the delete fails, nothing is inserted and no reply is
                        // written.
                        if (z_menus.DeleteZMCData(cid))
                        {
                            for (int i = 0; i < arr.Length; i++)
                            {
                                string[] inarr=arr[i].Split('|');
                                // issignal keeps only the result of the last insert, so the reply
                                // depends on the last pair alone.
                                issignal = z_menus.InsertZMC(int.Parse(inarr[0]), int.Parse(inarr[1]), cid);
                            }
                            // When issignal is false nothing is written and the response is not
                            // ended, so the request goes on to render the normal page.
                            if (issignal) 
                            {
                                Response.Write(issignal+"|"+1+"|"+cid);
                                Response.Flush();
                                Response.End();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < arr.Length; i++)
                        {
                            string[] inarr = arr[i].Split('|');
                            issignal = z_menus.InsertZMC(int.Parse(inarr[0]), int.Parse(inarr[1]), cid);
                        }
                        if (issignal)
                        {
                            Response.Write(issignal + "|" + 0 + "|" + cid);
                            Response.Flush();
                            Response.End();
                        }
                    }
                    
                }
            }
            #endregion
        }
        //获取列表
        private StringBuilder getmenus()
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = z_menus.getMenuList().Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<dd style='width: 7.2%;'>" + (i + 1) + "</dd>");
                sb.Append("<dd style='width: 20%;'>" + dt.Rows[i]["mmTitle"] + "</dd>");
                sb.Append("<dd style='width: 20%;'>" + dt.Rows[i]["mTitle"] + "</dd>");
                // The fourth column is always written empty.
                sb.Append("<dd style='width: 20%;'>" + "" + "</dd>");
                sb.Append("<dd style='width: 31.9%;'><input type='checkbox' value='" + dt.Rows[i]["mmId"] + "|" + dt.Rows[i]["mId"] + "'></dd>");
            }
            return sb;
        }
    }
}
