/*
 * Registers the installation with an uploaded code file. Page_Load shows the value of make.getInfo
 * in Text1. The button handler saves the upload as regiCode/code.bin under the application, reads
 * its first line, and passes that line with make.getInfo() to z_authorize.checkRegister. A result
 * of 1 redirects to the site root, while 0, 2 and 3 each show their own alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL.command;
using System.IO;

namespace study.Public
{
	/// <summary>
	/// Summary description for Register.
	/// </summary>
	public class Register : System.Web.UI.Page
	{
        protected HtmlForm form1;
        protected HtmlInputText Text1;
        protected FileUpload FileUpload1;
        protected Button Button1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;

            Text1.Value = make.getInfo();

        }

       

        protected void Button1_Click(object sender, EventArgs e)
        {
            //获取注册码路径
            string rePath = FileUpload1.FileName.ToString();

            //文件名称
            string fileLast = "code.bin";

            // With no file chosen, only an alert is shown and nothing is saved.
            if (string.IsNullOrEmpty(rePath))
                util.alert(this, "请导入注册码文件");
            else
            {
                //按钮禁用
                Button1.Enabled = false;

                //上传注册码
                try 
                {
                    // Every upload is saved under the same file name, so it replaces the previous
                    // code file.
                    FileUpload1.SaveAs(Server.MapPath("regiCode/" + fileLast));
                }
                catch (Exception) 
                {
                    //按钮启用
                    Button1.Enabled = true;
                    
                    util.alert(this, "注册文件上传失败");
                }
                //判断注册码是否正确
                try 
                {
                    rePath = Server.MapPath("regiCode/" + fileLast);

                    using (StreamReader sr = new StreamReader(rePath))
                    {
                        // Only the first line of the file is checked.
                        String line = sr.ReadLine();

                      

                        int isok = studyBLL.z_authorize.checkRegister(line, make.getInfo());

                        if (isok == 0)
                            util.alert(this,"注册失败");

                        if (isok == 1)
                        {
                            Response.Redirect("/Default.aspx");
                        }

                        // A result of 2 reports an expired code, and 3 reports an invalid one.
                        if (isok == 2)
                            util.alert(this, "过期的注册码");

                        if (isok == 3)
                            util.alert(this, "非法的注册码");
                    }
                }
                catch (Exception)
                {
                    //按钮启用
                    Button1.Enabled = true;
                    util.alert(this, "注册失败");
                }
            }


        }



       }
}
