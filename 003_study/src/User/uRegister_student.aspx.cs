/*
 * Imports students in bulk from a CSV file for a teaching assistant. Every request makes sure the
 * folder userPath/UId/UserName exists and looks for a pending .csv in it. An upload replaces any
 * pending CSV and saves the new one, renders its fields into str, and opens the import panel. A
 * later request with typeOptions=insert parses the pending file into a DataTable for
 * z_userinfo.importStudent, deletes the file, and replies "True|" plus the returned message. The
 * folder is the only state carried from the upload to the import.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using studyBLL.command;
using System.Text.RegularExpressions;

namespace study.User
{
    public partial class uRegister_student : pageWeb
    {
        /// <summary>
        /// Virtual root for per-user folders; every use goes through Server.MapPath.
        /// </summary>
        private string toFilePath = userPath;  //存储路径根地址
        /// <summary>
        /// HTML for the markup; stays null unless an upload is previewed or rejected.
        /// </summary>
        public StringBuilder str; //方法中使用

        /// <summary>
        /// Name of the pending CSV; set from disk when one exists or from a new GUID for a fresh
        /// upload.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// Static, so a value parsed here is shared by all later requests in the application.
        /// </summary>
        private static int rid;//临时性的，如果修改后注册用户为3个角色（学生，老师，班主任），这个标识就有用了
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserRoleId != (int)Role.TeacherAssistant)
                Response.Redirect("../Initial/myHome.aspx");

            //1。判断rid是否存在，不存在拉倒
            if (!string.IsNullOrEmpty(Request.QueryString["rid"]))
            {
                string rids = Request.QueryString["rid"];
                if (Regex.IsMatch(rids, @"\d+"))
                {
                    rid = int.Parse(rids);
                }
            }

            //2.判断存储路径是否存在《用户Id文件夹》  -->《用户名文件夹》 --> 填充数到数据库
            if (!Directory.Exists(Server.MapPath(toFilePath + UId)))
            {
                Directory.CreateDirectory(Server.MapPath(toFilePath + UId));
            }

            // The pattern is the exact folder name just ensured, so index 0 exists and holds its
            // full physical path.
            string[] userUidStr = Directory.GetDirectories(Server.MapPath(toFilePath), UId.ToString());  //取出用户文件路径
            if (userUidStr[0].EndsWith("\\") == false)
            {
                // Adds a separator so file and folder names can be appended directly.
                userUidStr[0] = userUidStr[0] + "\\";
            }

            if (!Directory.Exists(userUidStr[0] + UserName))
            {
                Directory.CreateDirectory(userUidStr[0] + UserName);
            }
            //取出用户待导入数据Excel的路径
            string[] stuDetailFolder;
            // Same lookup one level down, for the UserName folder created above.
            stuDetailFolder = Directory.GetDirectories(userUidStr[0], UserName, SearchOption.TopDirectoryOnly);


            if (stuDetailFolder[0].EndsWith("\\") == false)
            {
                stuDetailFolder[0] = stuDetailFolder[0] + "\\";
            }
            // Files uploaded earlier but not yet imported; only the first one is used as the
            // pending file.
            string[] uploaded = Directory.GetFiles(stuDetailFolder[0], "*.csv");  //该用户上传、尚未导入的文件
            if (uploaded.Length > 0) fileName = Path.GetFileName(uploaded[0]);

            //3.判断是否有文件正在上传,解析，保存
            if (Request.Files.Count > 0)
            {
                //首先判断文件格式是否正确
                string fileExtension = Path.GetExtension(Request.Files[0].FileName).ToLower();//取出扩展名
                // If a pending file exists, the upload reuses its name; otherwise the extension
                // must pass util.isCsvFile and a GUID name is made.
                if (!File.Exists(stuDetailFolder[0] + fileName))
                {
                    if (util.isCsvFile(fileExtension))
                    {
                        fileName = GetImgName() + fileExtension;
                    }
                    else
                    {
                        str = new StringBuilder();
                        // A rejected format returns at once, so any typeOptions request in the
                        // same post is not handled.
                        str.Append("<div style='text-align:center;'>数据格式不正确!</div>");
                        return;
                    }
                }
                //保存新上传的文件
                if (!string.IsNullOrEmpty(Request.Files[0].FileName))
                {
                    //delete all .csv file
                    string[] fileList = Directory.GetFiles(stuDetailFolder[0], "*.csv");
                    if (fileList.Length > 0)
                    {
                        for (int i = 0; i < fileList.Length; i++)
                        {
                            File.Delete(fileList[i]);
                        }
                    }


                    Request.Files[0].SaveAs(stuDetailFolder[0] + fileName);
                    FileInfo fi = new FileInfo(stuDetailFolder[0] + fileName);
                    if (fi.Exists)
                    {
                        // Shows the preview, and the startup script calls the page's
                        // showDiv('inport') to open the import panel.
                        str = ShowFileMeg(stuDetailFolder[0] + fileName);
                        this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showDiv('inport');</script>");
                    }
                }
            }


            //判断用户是否选择插入这些数据
            if (!string.IsNullOrEmpty(Request["typeOptions"]))
            {
                // Default reply text, replaced by what importStudent returns.
                string swapMsg = "有重名的注册用户:";
                if (Request["typeOptions"] == "insert")
                {
                    if (File.Exists(stuDetailFolder[0] + fileName))
                    {
                        //表格解析Excel
                        string dt = DateTime.Now.ToString();
                        DataTable table = CreateTable(stuDetailFolder[0] + fileName);
                        bool Ok = false;

                        try
                        {
                            swapMsg = studyBLL.z_userinfo.importStudent(UserCompanyId, table, dt);
                            Ok = true;
                        }
                        catch (Exception ex)
                        {
                            Ok = false;
                            // A failure is rethrown as a plain Exception carrying only the
                            // message, so the request fails and the pending file stays for a
                            // retry.
                            throw new Exception(ex.Message);
                        }
                        if (Ok)
                        {
                            // The file is removed after a successful import so the same data
                            // cannot be imported twice; a repeat request then gets the message
                            // below.
                            if (File.Exists(stuDetailFolder[0] + fileName))
                            {
                                File.Delete(stuDetailFolder[0] + fileName);
                            }
                            // Ok is true here, so the reply is "True|" followed by importStudent's
                            // message.
                            this.Response.Write(Ok + "|" + swapMsg);
                            Response.Flush();
                            Response.End();
                        }
                    }
                    else
                    {
                        this.Response.Write("之前的数据已经导入数据库，不可再次导入！");
                        Response.Flush();
                        Response.End();
                    }
                    this.Response.Write(swapMsg);
                    Response.Flush();
                    Response.End();
                }
            }
        }

        /// 创建表示导入用户的表
        private DataTable CreateTable(string filePath)
        {
            // Six string columns in the order the CSV fields are read: user name, password, real
            // name, sex, age, phone.
            DataTable Table = new DataTable();
            DataColumn column1 = new DataColumn();
            column1.DataType = System.Type.GetType("System.String");
            column1.ColumnName = "uName";
            Table.Columns.Add(column1);

            DataColumn column2 = new DataColumn();
            column2.DataType = System.Type.GetType("System.String");
            column2.ColumnName = "uPwd";
            Table.Columns.Add(column2);

            DataColumn column3 = new DataColumn();
            column3.DataType = System.Type.GetType("System.String");
            column3.ColumnName = "uRealName";
            Table.Columns.Add(column3);

            DataColumn column4 = new DataColumn();
            column4.DataType = System.Type.GetType("System.String");
            column4.ColumnName = "uSex";
            Table.Columns.Add(column4);

            DataColumn column5 = new DataColumn();
            column5.DataType = System.Type.GetType("System.String");
            column5.ColumnName = "uAge";
            Table.Columns.Add(column5);

            DataColumn column6 = new DataColumn();
            column6.DataType = System.Type.GetType("System.String");
            column6.ColumnName = "uPhone";
            Table.Columns.Add(column6);


            // Encoding.Default reads the file in the system's default code page.
            using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.Default))
            {
                // Each line must have at least six comma-separated fields, or indexing throws
                // IndexOutOfRangeException; extra fields are ignored, quoted commas are not
                // handled, and a header line is imported as data.
                while (sr.Peek() >= 0)
                {
                    string eachLine = sr.ReadLine();
                    string[] note = eachLine.Split(',');
                    DataRow dr = Table.NewRow();
                    dr["uName"] = note[0];//用户名
                    dr["uPwd"] = note[1];//密码
                    dr["uRealName"] = note[2];
                    dr["uSex"] = note[3];
                    dr["uAge"] = note[4];
                    dr["uPhone"] = note[5];
                    Table.Rows.Add(dr);  //添加这些数据到表格中
                }
            }
            return Table;
        }

        //显示上传用户的信息
        private StringBuilder ShowFileMeg(string filePath)
        {
            StringBuilder str = new StringBuilder();
            using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.Default))
            {
                // Every field of every line becomes one HTML-encoded dd cell, appended in order
                // with no markup between lines.
                while (sr.Peek() > 0)
                {
                    string eachLine = sr.ReadLine();
                    string[] note = eachLine.Split(',');
                    for (int i = 0; i < note.Length; i++)
                    {
                        str.Append("<dd style='width: 110px;'>" + System.Web.HttpUtility.HtmlEncode(note[i]) + "</dd>");
                    }
                }
                sr.Close();
            }
            return str;
        }
      
        //创建上传文件的名字
        private string GetImgName()
        {            
            // A GUID gives each upload a unique file name.
            return Guid.NewGuid().ToString();           
        }
    }

}
