/*
 * Serves script calls that set up the courseware folders. A request is sent to the login page
 * unless the session holds an operator name, except while no sysadmin exists yet. type=createDir
 * checks two paths and replies "1|" followed by the missing ones. type=create creates both
 * folders. When coursewarePathType is "2", the paths are virtual and mapped with Server.MapPath;
 * otherwise they are used as physical paths.
 */
using System;
using System.IO;
using studyBLL.command;

namespace study.SysAdmin
{
    public partial class isCreateDir : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //运营商才能设定（新站点注册第一个运营商时除外）
            if (sysWeb.getUserInfo("sName", "") == "" && studyBLL.z_sysadmin.Count() > 0) Response.Redirect("/SysAdmin/Login.aspx");
            if (!string.IsNullOrEmpty(Request.QueryString["type"]))
            {
                if (Request.QueryString["type"].ToString() == "createDir")
                {
                    string rarDir = Request.QueryString["fileRarPath"].ToString();
                    string docDir = Request.QueryString["fileDocPath"].ToString();
                    if (pageWeb.coursewarePathType.Equals("2")) { rarDir = Server.MapPath(rarDir); docDir = Server.MapPath(docDir); }
                    // Appends a trailing backslash so reported paths end alike, e.g. D:\rar
                    // becomes D:\rar\; Directory.Exists treats both forms the same.
                    if (rarDir.EndsWith("\\") == false)
                    {
                        rarDir = rarDir + "\\";
                    }
                    if (docDir.EndsWith("\\") == false)
                    {
                        docDir = docDir + "\\";
                    }

                    // Reply order: both missing gives "1|rar\,doc\", only rar missing gives
                    // "1|rar\", and only doc missing gives "1|doc\"; when both exist this branch
                    // writes nothing.
                    if (!Directory.Exists(rarDir) && !Directory.Exists(docDir))
                    {
                        Response.Write("1" + "|" + rarDir + "," + docDir);
                        Response.Flush();
                        // Response.End stops the page so the reply holds only this text.
                        Response.End();
                    }
                    else
                    {
                        if (!Directory.Exists(rarDir))
                        {
                            Response.Write("1" + "|" + rarDir);
                            Response.Flush();
                            Response.End();
                        }
                        else
                        {
                            if (!Directory.Exists(docDir))
                            {
                                Response.Write("1" + "|" + docDir);
                                Response.Flush();
                                Response.End();
                            }
                        }
                    }
                }

                // Writes no reply; Directory.CreateDirectory also creates any missing parent
                // folders of each path.
                if (Request.QueryString["type"].ToString() == "create")
                {
                    string rarPath = Request.QueryString["rarPath"].ToString();
                    string docPath = Request.QueryString["docPath"].ToString();
                    if (pageWeb.coursewarePathType.Equals("2")) { rarPath = Server.MapPath(rarPath); docPath = Server.MapPath(docPath); }

                    if (!Directory.Exists(rarPath))
                    {
                        Directory.CreateDirectory(rarPath);
                    }
                    if (!Directory.Exists(docPath))
                    {
                        Directory.CreateDirectory(docPath);
                    }
                }
            }
        }
    }
}
