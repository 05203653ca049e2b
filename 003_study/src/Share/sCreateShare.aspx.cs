/*
 * Uploads a shared document for the teacher assistant's company. Submit checks the role and the
 * name and makes sure the company folder exists. It then saves the file under a GUID name and
 * records the title, download URL, company, size and time through z_share.addShare.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;
using studyBLL.command;
using System.IO;

namespace study.Share
{
    public class sCreateShare : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlInputText bgName;
        protected FileUpload bgImg2;
        protected Button bgSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            if (UserRoleId != (int)Role.TeacherAssistant) 
            {
                // Other roles get a script that resets the parent dialog; Response.Write does not
                // end the response.
                Response.Write("<script>new parent.dialog().reset();</script>");
            }
        }

        #region 公共方法


        /// <summary>
        /// When shareType is "2", shareUrl is treated as a virtual path and mapped with
        /// Server.MapPath using a slash. Otherwise shareUrl is used as a physical prefix with a
        /// backslash, so company 7 gives shareUrl followed by 7 and a backslash.
        /// </summary>
        private string createCatalog(int companyId)
        {
            string path = companyId.ToString() + "\\";
            string savePath = pageWeb.shareUrl + path;
            if (pageWeb.shareType.Equals("2"))
            {
                path = companyId.ToString() + "/";
                savePath = Server.MapPath(pageWeb.shareUrl +path );
            }
            if (!Directory.Exists(savePath))//如果不存在，则创建文件夹
            {
                Directory.CreateDirectory(savePath);
            }
            return savePath;
        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            // The role is checked again because the page-load check only writes a script and does
            // not stop a postback.
            if (UserRoleId != (int)Role.TeacherAssistant) return;
            string strName = bgName.Value.ToString().Trim();

            if(string.IsNullOrEmpty(strName)) util.alert(this, "资料名称不能为空");
            else
            {
                string savePath = createCatalog(UserCompanyId);
                // The download URL uses /CompanyFile/ plus the company id, whatever shareUrl is.
                Uploads(bgImg2, savePath,UserCompanyId,strName, "/CompanyFile/" +UserCompanyId +"/");
            }
        }

        private void Uploads(FileUpload myFileUpload,string path,int companyId,string strTitle,string downUrl)
        {
            ClientScript.RegisterStartupScript(GetType(), "", "<script>onSubmits('bgSubmit');</script>");
            // Without a file, nothing is saved and no alert is shown.
            if (myFileUpload.HasFile)
            {
                try
                {
                    int filelength = myFileUpload.PostedFile.ContentLength;
                    // The limit is 3 * 1024 * 1024 = 3,145,728 bytes.
                    if (filelength > 3 * 1024 * 1024)
                    {
                        util.alert(this, "上传的资料不能大于3M");
                    }
                    else
                    {
                        string filename = myFileUpload.FileName;
                        string extension = Path.GetExtension(filename);//只保留服务器不会执行的扩展名
                        // An extension like .pdf is kept. Any of .aspx, .ashx, .asmx, .soap or
                        // .svc, or one without word characters, becomes empty, leaving a bare GUID
                        // file name.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(extension, @"^\.(?!(aspx|ashx|asmx|soap|svc)$)\w+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) extension = "";
                        string newFileName = Guid.NewGuid().ToString() + extension;
                        string filepath = path + newFileName;
                        // Integer division rounds down: 1,500 bytes is recorded as 1 KB, and
                        // anything under 1,024 bytes as 0 KB.
                        int size = filelength / 1024;
                        myFileUpload.SaveAs(filepath);
                        z_share.addShare(strTitle, downUrl + newFileName, companyId, size.ToString() + " KB", DateTime.Now.ToString());
                        util.alert(this, "上传成功");
                    }
                }
                catch (Exception)
                {
                    util.alert(this, "上传失败");
                }
            }
        }
        #endregion
    }

}
