using System;
using System.Data;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 公司信息, and the operators' login
    /// </summary>
    public class z_compayinfo
    {
        /// <summary>运营商登录: 1 when the name and password fit an operator, else 0.</summary>
        public static int isLogin(string name, string pwd)
        {
            return DbHelper.ScalarInt("select count(*) from z_sysadmin where sName=@0 and sPwd=@1",
                name, util.MD5Encrypt(pwd, sysWeb.SystemKeys)) > 0 ? 1 : 0;
        }

        /// <summary>loads the operator and writes the cookie szSysInfo that <see cref="sysWeb"/> reads.</summary>
        public static void getCompanyInfo(string name, string pwd)
        {
            DataTable dt = DbHelper.Table("select sId, sName, sRealName from z_sysadmin where sName=@0 and sPwd=@1",
                name, util.MD5Encrypt(pwd, sysWeb.SystemKeys));
            if (dt.Rows.Count > 0)
            {
                pageWeb.writeCookie(sysWeb.CookieName, dt.Rows[0], "sId", "sName", "sRealName");
            }
        }

        /// <summary>公司列表: one page (from 0) of the companies, newest first, with cDate their registration time; <paramref name="where"/> is SQL added to the condition.</summary>
        public static DataSet getCompanyList(int index, int size, out int rows, string where)
        {
            return DbHelper.Page("select cId, cName, cLinkMan, cEmail, cDateTime as cDate from z_compayinfo where 1=1" + where, "cId desc", index, size, out rows).DataSet;
        }

        /// <summary>删除公司</summary>
        public static int deleCompanyById(int cId)
        {
            return DbHelper.Execute("delete from z_compayinfo where cId=@0", cId);
        }

        /// <summary>注册公司: <paramref name="time"/> is the registration time as text.</summary>
        public static int addCompany(string name, string email, string phone, string address, string linkMan, int teachers, int students, string registerCode, string time)
        {
            return DbHelper.Execute("insert into z_compayinfo (cName, cEmail, cPhone, cAddress, cLinkMan, cRigeTeach, cRigeStudent, cRegisterCode, cDateTime) values (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                name, email, phone, address, linkMan, teachers, students, registerCode, DateTime.Parse(time));
        }

        /// <summary>the id of the company with this registration code, 0 when there is none.</summary>
        public static int getCompanyId(string registerCode)
        {
            return DbHelper.ScalarInt("select cId from z_compayinfo where cRegisterCode=@0", registerCode);
        }

        /// <summary>the company's row.</summary>
        public static DataSet getCompanyId(int cId)
        {
            return DbHelper.Query("select * from z_compayinfo where cId=@0", cId);
        }

        /// <summary>修改公司信息</summary>
        public static int updateCompanyById(int cId, string name, string email, string phone, string address, string linkMan, int teachers, int students)
        {
            return DbHelper.Execute("update z_compayinfo set cName=@1, cEmail=@2, cPhone=@3, cAddress=@4, cLinkMan=@5, cRigeTeach=@6, cRigeStudent=@7 where cId=@0",
                cId, name, email, phone, address, linkMan, teachers, students);
        }

        /// <summary>the company's users of the role <paramref name="rId"/> (3: its administrators).</summary>
        public static DataSet getCompanyByAdmin(int cId, int rId)
        {
            return z_userinfo.GetAllTeaRec(cId, rId).DataSet;
        }
    }
}
