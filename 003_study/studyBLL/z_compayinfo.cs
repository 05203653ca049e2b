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
    }
}
