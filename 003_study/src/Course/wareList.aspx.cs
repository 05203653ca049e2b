/*
 * Shows the current non-student user's courseware folder as clickable icons and lets one folder be
 * deleted. The folder is coursewareRar plus the UId, used as a file path with backslashes or, when
 * coursewarePathType is "2", mapped through Server.MapPath. Listing extracts each zip it finds
 * into a folder named after it and hides the zip once that folder is in the listing.
 * bgDelete_Click builds the same base path, checks with isInsideDir that the chosen name resolves
 * under it, and deletes that folder recursively.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using studyBLL;
using System.IO;
using System.Text;
using studyBLL.command;
namespace study.Course
{
    public partial class wareList : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取课件列表

            if (UserRoleId == (int)Role.Student) Response.Redirect("../Initial/myHome.aspx");
            // There is no postback check, so the list is rebuilt on every request, including
            // before bgDelete_Click runs.
            getUserWare(UId);
        }
        /// <summary>
        /// 获取个人课件列表
        /// </summary>
        /// <param name="uId"></param>
        private void getUserWare(int uId)
        {
            StringBuilder sb = new StringBuilder();
            string dirPath = coursewareRar + uId.ToString() + "\\" ;
            if (coursewarePathType.Equals("2"))
            {
                dirPath = Server.MapPath(coursewareRar + uId.ToString() + "/");
            }
            if (!Directory.Exists(dirPath))
            {

                bgMsg.InnerText = "没有这个路径，请联系管理员";
            }
            else
            {
                DirectoryInfo dir = new DirectoryInfo(dirPath);
                FileSystemInfo[] fsinfos = dir.GetFileSystemInfos();
                if (fsinfos.Length < 1)
                {
                    bgMsg.InnerText = "该库暂无课件";
                }
                else
                {
                    string toFolder = "";
                    for (int i = 0; i < fsinfos.Length; i++)
                    {
                        string name = fsinfos[i].Name.ToString();


                        #region 解压测试
                        // Contains matches ".zip" and ".ZIP" only; mixed case such as ".Zip" is
                        // listed as a plain entry without extraction.
                        if (fsinfos[i].Extension.Contains(".zip") || fsinfos[i].Extension.Contains(".ZIP"))//zip压缩包

                        {
                            // The target folder is the name up to its first dot: "unit1.v2.zip"
                            // extracts to "unit1\".
                            toFolder = dirPath + name.Substring(0, name.IndexOf(".")) + "\\";
                            // Extraction repeats on every page load for every zip present.
                            util.decompression(dirPath, name, toFolder);
                            string[] s = name.Split('.');
                            name = s[0].ToString();
                            // fsinfos was read before extraction, so on the first load the new
                            // folder is missing from it and the zip appears under its short name;
                            // on later loads the folder is listed and the zip is skipped.
                            if (Array.Exists(fsinfos, f => f is DirectoryInfo && f.Name == name)) continue;//同名文件夹已在列表中
                        }

                        #endregion
                        string showName = name;//课程名称，如果名称超出指定长度显示部分  
                        // Only the caption is shortened: a 14-character name shows its first 10
                        // characters plus an ellipsis, while alt text and script arguments keep
                        // the full name.
                        if (name.Length > 10)
                        {
                            showName = name.Substring(0, 10) + "…";
                        }
                        // JavaScript-string encoding comes first and HTML encoding second because
                        // the name sits in a script string inside an HTML attribute.
                        string jsName = HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(name));
                        sb.Append("<div style='float:left;width:108px;text-align:center; margin-left:5px'><img src='../images/winrar.jpg' style='cursor: hand; height: 75px; width: 107px;' alt='" + HttpUtility.HtmlEncode(name) + "' onclick=\"divClick(this,'" + jsName + "')\"" + "  ondblclick=\"gotoFolder(this,'" + jsName + "')\"" + "  align='middle'/><br/>" + HttpUtility.HtmlEncode(showName) + "</div>");
                    }
                    sb.Append("<div class='c'></div>");
                    strText = sb.ToString();
                }
            }
        }




        /// <summary>
        /// 删除选中的课件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void bgDelete_Click(object sender, EventArgs e)
        {
            // An empty value or the literal text "undefined" counts as no selection.
            if (FileToDelete.Value != "" && FileToDelete.Value != "undefined")//先进行检测有没有选中的课件
            {
                try
                {
                    string dirPath = FileToDelete.Value.ToString();//获取需要删除的文件夹名
                    string baseDir = coursewareRar + UId.ToString() + "\\";
                    string filePath = coursewareRar + UId.ToString() + "\\" + dirPath;
                    if (coursewarePathType.Equals("2"))
                    {
                        baseDir = Server.MapPath(coursewareRar + UId.ToString() + "/");
                        filePath = Server.MapPath(coursewareRar + UId.ToString() + "/" + dirPath);
                    }
                    if (!isInsideDir(baseDir, filePath))
                    {
                        bgMsg.InnerText = "删除失败。";
                        return;
                    }
                    //实际删除方法
                    Directory.Delete(filePath, true);
                    bgMsg.InnerText = "成功删除" + dirPath + "课件。";
                    // The redirect loads a fresh list, so the success text set just before is not
                    // shown.
                    Response.Redirect("wareList.aspx");


                }
                #region 删除失败后处理


                catch (Exception)
                {


                    bgMsg.InnerText = "删除失败。";


                }
                #endregion
            }
            else
            {
                bgMsg.InnerText = "没选中要删除的文件，单击选中课件";

            }
        }
        /// <summary>
        /// 判断路径是否位于指定文件夹之下
        /// </summary>
        private bool isInsideDir(string baseDir, string targetPath)
        {
            // Adding one separator after trimming keeps prefix matches to whole folder names: base
            // "...\5\" does not match "...\50\x".
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves "..", so a name like "..\6" lands outside the base and is
            // refused; the base folder itself, trimmed to "...\5", also fails the test.
            string fullTarget = Path.GetFullPath(targetPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return fullTarget.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        public string strText = "";
    }
}
