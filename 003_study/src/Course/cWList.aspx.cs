/*
 * Shows a course page: its title, teacher and description, the action buttons, and a table of its
 * coursewares, and records that the user viewed the course. Course and courseware rows come from
 * one z_course call. getCourseInfo fills the header and sets the shared type field, which
 * setButtons and getWare then read to choose between the on-demand list and the live classroom
 * row. Non-students can also delete a courseware through this page before the list is built. Table
 * rows reach the markup as HTML in strText.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using studyBLL;
using studyBLL.command;


namespace study.Course
{
    public partial class cWList : pageWeb
    {
        /// <summary>
        /// Holds the built table rows for the page markup; it stays empty when no rows are built.
        /// </summary>
        public string strText = "";
        /// <summary>
        /// Course type from cType: "1" is on-demand courseware and anything else is the live
        /// classroom. It stays empty until getCourseInfo runs.
        /// </summary>
        private string type = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            // Deletion runs first, and only for non-students, so the list built below already
            // leaves out the deleted courseware; it needs cId as well as cwId.
            if (Request.QueryString["cwId"] != null && UserRoleId != (int)Role.Student)
            {
               //课件删除
                int cwId = int.Parse(util.getRequestValue("cwId"));
                int cId = int.Parse(util.getRequestValue("cId"));
                deleWare(cwId, cId);
            }
            if (Request.QueryString["cId"] != null)
            {
                int cId = int.Parse(util.getRequestValue("cId"));
                getWare(cId);
            }
        }

        /// <summary>
        /// 获取指定课程信息的所有课件
        /// </summary>
        /// <param name="cId"></param>
        private void getWare(int cId)
        {
            // Table 0 holds the course row and table 1 its coursewares.
            DataSet ds = z_course.getCourseWareById(cId);
            DataTable firstTable = ds.Tables[0];
            DataTable twoTable = ds.Tables[1];
            //各种课程的课件
            getCourseInfo(firstTable);

            // getCourseInfo has to run first, because it sets type, which both setButtons and the
            // branch below read.
            setButtons(cId,type);
            if (type.Equals("1"))
            {
                getWareList(twoTable, firstTable);

            }
            else
            {
                //实时课堂
                StringBuilder sb = new StringBuilder();
                //返回此课件信息 【会议标识 】 【计算机名称】 【密码】

                if (videoClass.Equals("1"))
                {
                    // Live classroom: one fixed row is built, and only when videoClass is "1";
                    // otherwise strText stays empty.
                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;' class='booklistTd'>" + "1" + "</td>\n");
                    sb.Append("<td style='width: 45%;' class='booklistTd'>" + "微讯通第一演示" + "</td>\n");
                    sb.Append("<td style='width: 15%;' class='booklistTd'>" + "2009-8-9" + "</td>\n");
                    sb.Append("<td style='width: 15%;' class='booklistTd'>" + "2012-10-10" + "</td>\n");
                    string strConfId = "";
                    string educlassUIDList = "";//课件id（多个，用逗号分开）
                    // The conference id is chosen by login name, and any other name leaves it
                    // empty. The real name is JavaScript-string-encoded and then HTML-encoded
                    // because it sits inside a script string inside an HTML attribute.
                    if (UserName.Equals("demoadmin"))
                        strConfId = "688891384";
                    else if (UserName.Equals("s1000"))
                        strConfId = "688891385";
                    else if (UserName.Equals("s1001"))
                        strConfId = "688891386";
                    else if (UserName.Equals("s1002"))
                        strConfId = "688891387";
                    else if (UserName.Equals("s1003"))
                        strConfId = "688891388";
                    else if (UserName.Equals("t1000"))
                        strConfId = "688891389";
                    //模拟点击学习此课程
                    sb.Append("<td style='width: 17%;' class='booklistTd'><a href='###' onclick=\"startconf('" + strConfId + "','" + Server.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(UserRealName)) + "','" + educlassUIDList + "','')\">进入</a></td>\n");
                    sb.Append("</tr>");
                }
                strText = sb.ToString();

            }


        }


        /// <summary>
        /// 获取当前课件列表的详细信息
        /// </summary>
        /// <param name="cTb"></param>
        private void getWareList(DataTable wTb, DataTable cTb)
        {
            // num numbers the rows from 1 in table order.
            int num = 1;
            StringBuilder sb = new StringBuilder();
            if (wTb.Rows.Count > 0)
            {
                foreach (DataRow row in wTb.Rows)
                {
                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;' class='booklistTd'>" + num + "</td>\n");
                    sb.Append("<td style='width: 45%;' class='booklistTd'>" + Server.HtmlEncode(row["cwName"].ToString()) + "</td>\n");
                    sb.Append("<td style='width: 15%;' class='booklistTd'>" + util.GetStandardDate(row["cwStartTime"].ToString()) + "</td>\n");
                    sb.Append("<td style='width: 15%;' class='booklistTd'>" + util.GetStandardDate(row["cwEndtime"].ToString()) + "</td>");
                    //操作
                    string clickEdit = "";
                    // Edit and delete links are added only for non-students.
                    if (UserRoleId != (int)Role.Student)
                    {
                        clickEdit = "<a href='cAddCourserWare.aspx?cwId="+row["cwId"]+"&u=1&cId=" + row["cId"] + "' title='点击编辑此课件'>编辑</a> | " +
                            "<a href='###' onclick='deleteCourseWare(" + row["cwId"] + "," + row["cId"] + ")' title='点击删除此课件'>删除</a> | ";
                    }
                    // The courseware id is encrypted with SystemKeys before it goes into the learn
                    // and download links.
                    string strUrl = util.MD5Encrypt(row["cwId"].ToString(), SystemKeys);
                    sb.Append("<td style='width: 17%;' class='booklistTd'>" + clickEdit + "<a href='###' onclick=OpenWindWare('cViewCourse.aspx?c=" + strUrl + "')  title='点击学习本课程'>学习</a>");
                    // Download is offered when the course's cDown is anything but "0"; only the
                    // first course row is checked.
                    if (!cTb.Rows[0]["cDown"].ToString().Equals("0"))
                    {
                        sb.Append(" | <a href='###' onclick=OpenDownWare('DownCourse.aspx?c=" + strUrl + "')  title='点击下载本课件'>下载</a>");
                    }
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    num++;
                }
            }
            else
            {
                // With no coursewares, one notice row spans the remaining four columns.
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width: 8%;'></td>\n");
                sb.Append("<td style='width: 92%;color:red;' colspan='4'>您暂无可用课件，请联系老师或管理员。</td>\n");
                sb.Append("</tr>");

            }
            strText = sb.ToString();
        }


        /// <summary>
        /// 获取当前课程教师信息
        /// </summary>
        /// <param name="cTb"></param>
        private void getCourseInfo(DataTable cTb)
        {
            //标签显示
            string typeName="课件点播";
            // Record type follows the course type: 1 by default, 2 for a live classroom (cType
            // "2").
            int addStudyRecordType = 1; 
            foreach (DataRow row in cTb.Rows)
            {
               // type is overwritten on each row, so the last course row decides it for getWare.
               type =  row["cType"].ToString();
               if (type.Equals("2"))
               {
                   typeName = "实时课堂";
                   addStudyRecordType = 2;
               }
               rihtTitle.InnerHtml = "<a  href='cList.aspx?ctype=" + type + "'>" + typeName + "</a>";
               bgCName.InnerText = row["cName"].ToString();//课程名称
               //返回课程的老师和课程的内容
               bgTech.InnerHtml = "<a href='/User/uMain.aspx?uId=" + row["uId"] + "'>" + Server.HtmlEncode(row["uRealName"].ToString()) + "</a>";
               bgContent.InnerText = row["cComment"].ToString();//课程内容
               // The course id is read again from the request rather than from the row, and one
               // study record is added per course row.
               int cId = util.toInt(util.getRequestValue("cId"));
               //添加学习记录
               addStudyRecode(cId, row["cName"].ToString(), addStudyRecordType);
            }
        }

        /// <summary>
        /// 添加学习记录
        /// </summary>
        /// <param name="cId"></param>
        /// <param name="cName"></param>
        /// <param name="type"></param>
        private void addStudyRecode(int cId, string cName, int type)
        {
            // Teacher assistants never get a study record; every other role does.
            if (UserRoleId != (int)Role.TeacherAssistant)
                z_studyRecord.add_Record(cId, cName, type, UId, UserRealName, UserRoleId, UserCompanyId);
        }

        /// <summary>
        /// 设置课件信息的按钮
        /// </summary>
        /// <param name="type"></param>
        private void setButtons(int cId,string type)
        {

            // For on-demand courses, non-students also get an add-courseware button; students, and
            // all other course types, get only the discussion button.
            if (type.Equals("1"))
            {
                if (UserRoleId == (int)Role.Student)//学生显示
                    bgButtons.InnerHtml = "<input id='Button1' title='与同学跟老师一块交流对本课程的学习' type='button' value='学习交流' onclick=sendTab('cComment.aspx?cId=" + cId + "') "
                        + " class='rb1'/>";
                else//老师显示
                    bgButtons.InnerHtml = "<input id='Button1' title='与同学跟老师一块交流对本课程的学习' type='button' value='学习交流' onclick=sendTab('cComment.aspx?cId=" + cId + "') "
                        + " class='rb1'/>&nbsp;&nbsp;&nbsp;<input id='Button2' onclick=sendTab('cAddCourserWare.aspx?cId=" + cId + "') class='rb1' type='button' value='增加课件' />";
            }
            else
            {
                //实时课堂和答疑
                bgButtons.InnerHtml = "<input id='Button1' title='与同学跟老师一块交流对本课程的学习' type='button' value='学习交流' onclick=sendTab('cComment.aspx?cId=" + cId + "') "
                    + " class='rb1'/>";
            }    
          
        }

        /// <summary>
        /// 删除指定课件
        /// </summary>
        /// <param name="wId"></param>
        private void deleWare(int wId ,int cId)
        {
            // Only a positive count fills the hidden fields, passing the course id and a success
            // message to the page; otherwise nothing is set.
            int value = z_course.deleCourseWare(wId, cId, UserCompanyId);
            if (value>0)
            {
                bgCId.Value = cId.ToString();
                bgMsgs.Value = "删除课件成功";
            }
        }

    }
}
