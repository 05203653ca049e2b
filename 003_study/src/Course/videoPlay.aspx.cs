/*
 * Returns a video path to media-player requests. For a signed-in user whose request headers
 * contain the Windows-Media-Player marker, it passes the id query value and SystemKeys to
 * util.MD5Decrypt and writes videoPlayPath plus the result as the response body. Every other case,
 * including any exception, writes the not-found message.
 */
namespace study.Course {
    using studyBLL.command;
    using System;
    using System.Text;
    using System.Web.UI;

    public partial class videoPlay : pageWeb {

        protected void Page_Load(object sender, EventArgs e) {
            if (IsPostBack) return;
            // On .NET Framework, Encoding.Default is the server's ANSI code page.
            Response.ContentEncoding = Encoding.Default;
            if (UId == 0) {
                Response.Write("您访问的页面不存在");
                return;
            }
            try {        
                // All headers are serialised into one string, so the marker matches wherever it
                // appears in any header.
                string str = Request.Headers.ToString();
                if (str.IndexOf("Windows-Media-Player") != -1) {
                    // When the marker is present but id is missing, the response body is empty.
                    if (Request.QueryString["id"] != null) {
                        string videoName = util.MD5Decrypt(util.getRequestValue("id"), SystemKeys);
                        string videoPath = videoPlayPath + videoName;
                        Response.Write(videoPath);
                    }
                } else {
                    Response.Write("您访问的页面不存在");
                }
            } catch (Exception) {            
                Response.Write("您访问的页面不存在");
            }
        }

    }
}
