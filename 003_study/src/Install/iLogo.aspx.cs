/*
 * Runs a three-step avatar change (pick, crop, finish), each step started in the browser by a
 * registered script. On first load it creates the user's image folder with min and max subfolders
 * and shows the current large image. btnUpload_Click saves an accepted image and redirects with
 * Picurl; any load carrying Picurl points ImageIcon at that file and registers Step2, otherwise
 * Step1. btn_Image_Click updates the cookie and, for a default image, the database paths, crops
 * the ImageIcon file with the posted numbers, deletes the uploaded source and registers Step3.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using studyBLL.command;
using studyBLL;
namespace study.Install
{
    public partial class iLogo :studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                path = userPath + UId + "/";
                strPath = userPath + UId;
                createFile();//如果文件不存在新建
                imgphoto.ImageUrl = userPath +UImgMax;
            }
            if (!string.IsNullOrEmpty(Request.QueryString["Picurl"]))
            {
                // Path.GetFileName keeps only the last segment after backslashes become slashes,
                // so Picurl "5/max.jpg" for UId 5 gives "../UserFile/Images/5/max.jpg"; the crop
                // postback still carries Picurl, so btn_Image_Click finds ImageIcon set here.
                ImageIcon.ImageUrl = "../UserFile/Images/" + UId + "/" + Path.GetFileName(Request.QueryString["Picurl"].ToString().Replace('\\', '/'));
                //步骤二:
                Page.ClientScript.RegisterStartupScript(typeof(iLogo), "step2", "<script type='text/javascript'>Step2();</script>");
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(typeof(iLogo), "step1", "<script type='text/javascript'>Step1();</script>");
            }
        }
        /// <summary>
        /// 文件不存在新建
        /// </summary>
        private void createFile()
        {
            // Subfolders are created only together with a missing parent; an existing folder
            // without min or max is left as is.
            if (!Directory.Exists(Server.MapPath(strPath)))
            {
                Directory.CreateDirectory(Server.MapPath(strPath));
                Directory.CreateDirectory(Server.MapPath(strPath + "/min"));
                Directory.CreateDirectory(Server.MapPath(strPath + "/max"));
            }
        }
        /// <summary>
        /// 存头像数据库连接信息
        /// </summary>
        private void updateImg1()
        {
                
            string strUrl = UImgMax;
            // The text before the first slash of UImgMax decides below whether the user still has
            // a default image under "public".
            int index = strUrl.IndexOf("/");
            //获取路径
            HttpCookie cookies = Request.Cookies["szUserInfo"];//知道常量名未必知道对象名
            if (cookies == null)
            {
                // Without the cookie a script is written that sends the browser to the login page,
                // and no image values change.
                HttpContext.Current.Response.Write("<script>window.location='../Initial/Login.aspx';</script>");//转向指定页面  
            }
            else
            {
                // For UId 5 these become "5/5max.jpg" and "5/5min.jpg".
                UImg1 = UId +"/"+ UId + "max.jpg".ToString();
                UImg2 = UId +"/"+ UId + "min.jpg".ToString();
                //判断头像连接是否为public默认头像,是则更新数据库
                if (strUrl.Substring(0, index).ToString().Equals("public"))
                {
                    cookies.Values["uImgMax"] = util.MD5Encrypt(UImg1, SystemKeys);
                    cookies.Values["uImgMin"] = util.MD5Encrypt(UImg2, SystemKeys);//将文件存入一个Cookies里
                    z_userinfo.updateUserImg(UId, UImg1, UImg2);
                }
                else
                {
                    cookies.Values["uImgMax"] = util.MD5Encrypt(UImg1, SystemKeys);
                    cookies.Values["uImgMin"] = util.MD5Encrypt(UImg2, SystemKeys);
                }
                // Adding the modified cookie to the response sends the new values back to the
                // browser.
                Response.Cookies.Add(cookies);
               
            }
            
        }
        /// <summary>
        /// 重命名并保存
        /// </summary>
        private void Uploads(FileUpload myFileUpload, string bgText)
        {
            //对文件名的处理。。
            try
            {
                string picName = myFileUpload.PostedFile.FileName;
                // The extension is taken from the first dot of the client name, so "me.photo.jpg"
                // is saved as "max.photo.jpg"; each upload with the same extension overwrites the
                // previous one.
                imgName = "max" + picName.Substring(picName.IndexOf("."));//直接用存的文件  
                // path is empty on this postback because Page_Load sets it only on first load, so
                // path0 is built from userPath and UId.
                string path0 = userPath+ UId.ToString() + "/" + path + "/";
                string strNewPath = Server.MapPath(path0) + imgName ;
                myFileUpload.PostedFile.SaveAs(strNewPath);
                //获取文件路径
                string picPath = UId + "/" + imgName;
                //文件上传成功，对文件进行预览
                Response.Redirect("iLogo.aspx?Picurl=" + picPath);        
            }
            catch (Exception)
            {
                util.alert(this, "上传失败");
            }
        }
        /// <summary>
        /// 图片剪切
        /// </summary>
        /// <param name="fileLoad"></param>
        /// <param name="newWidth"></param>
        /// <param name="newHeight"></param>
        /// <param name="savePath"></param>
        private void setImg(FileUpload fileLoad, int newWidth, int newHeight,  string savePath)
        {
            SarmtImage si = new SarmtImage();
            si.CutImage(fileLoad.PostedFile.InputStream, savePath, newWidth, newHeight,"");
        }
        protected void btn_Image_Click(object sender, EventArgs e)
        {
            // Int32.Parse throws if any crop box is empty or not an integer.
            int txt_newWidth = Int32.Parse(txt_width.Text);
            int txt_newHeight = Int32.Parse(txt_height.Text);
            int txt_newTop = Int32.Parse(txt_top.Text);
            int txt_newLeft = Int32.Parse(txt_left.Text);
            int txt_imgWidth = Int32.Parse(txt_DropWidth.Text);
            int txt_imgHeight = Int32.Parse(txt_DropHeight.Text); ;
            path = userPath + UId + "/";
            // updateImg1 runs before the crop, so the cookie and database changes are made
            // whatever SaveCutPic does.
            updateImg1();
            string UserImage = studyBLL.command.CutPhotoHelp.SaveCutPic(Server.MapPath(ImageIcon.ImageUrl), Server.MapPath(path), 0, 0, txt_imgWidth, txt_imgHeight, txt_newLeft, txt_newTop, txt_newWidth, txt_newHeight, UId + "max");
            // Deleting the uploaded source has to follow SaveCutPic, which reads from that file.
            deleFile();
              //步骤三:
            Page.ClientScript.RegisterStartupScript(typeof(iLogo),"step3", "<script type='text/javascript'>Step3();</script>");
        }
        protected void btnUpload_Click1(object sender, EventArgs e)
        {
            //判断是否有内容
            if (fuPhoto.PostedFile != null && fuPhoto.PostedFile.ContentLength > 0)
            {
                // Get reference to uploaded file
                string fileExtension = System.IO.Path.GetExtension(fuPhoto.PostedFile.FileName).ToLower();
                // Other extensions return silently with no message; ToLower makes the comparison
                // case-insensitive.
                if (fileExtension != ".jpg" && fileExtension != ".jpeg" && fileExtension != ".bmp" && fileExtension != ".gif")
                {
                    return;
                }
                Uploads(fuPhoto,"");//用于预览
            }
            
        }
        /// <summary>
        /// 删除图片
        /// </summary>
        private void deleFile()
        {
            string filePath = ImageIcon.ImageUrl;
            if (File.Exists(Server.MapPath(filePath))) File.Delete(Server.MapPath(filePath));
        }
        //路径
        private string path = "";
        private string strPath = "";
        private string imgName;
        private string UImg1 = "";
        private string UImg2 = "";
    }
}
