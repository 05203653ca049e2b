using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Web;
using studyBLL;
using studyBLL.command;

namespace study.Course
{
    /// <summary>
    /// 下载课件: sends the courseware named by c (its encrypted cwId) as a zip of the folder that holds its page.
    /// </summary>
    public class DownCourse : pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = z_course.getCourseWareByWid(util.toInt(util.MD5Decrypt(util.getRequestValue("c"), SystemKeys))).Tables[0];
            if (dt.Rows.Count == 0)
            {
                Response.Write("您访问的课件不存在");
                return;
            }
            string zip = Path.GetTempFileName();
            File.Delete(zip);
            ZipFile.CreateFromDirectory(Path.GetDirectoryName(Server.MapPath(dt.Rows[0]["cwUrl"].ToString())), zip);
            Response.ContentType = "application/zip";
            Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode(dt.Rows[0]["cwName"] + ".zip"));
            Response.BinaryWrite(File.ReadAllBytes(zip));
            File.Delete(zip);
            Response.End();
        }
    }
}
