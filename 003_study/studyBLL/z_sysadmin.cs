using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 运营商
    /// </summary>
    public class z_sysadmin
    {
        /// <summary>the number of operators with this name (0 when it is free).</summary>
        public static int IsRegisterAdmin(string name)
        {
            return DbHelper.ScalarInt("select count(*) from z_sysadmin where sName=@0", name);
        }

        /// <summary>the number of operators (0 on a fresh site, which registers its first one without signing in).</summary>
        public static int Count()
        {
            return DbHelper.ScalarInt("select count(*) from z_sysadmin");
        }

        /// <summary>添加运营商: <paramref name="pwd"/> comes encrypted.</summary>
        public static bool Inster(string name, string pwd, string realName, int type, string phone, string email, string address)
        {
            return DbHelper.Execute("insert into z_sysadmin (sName, sPwd, sRealName, sType, sPhone, sEmail, sAddress) values (@0, @1, @2, @3, @4, @5, @6)",
                name, pwd, realName, type, phone, email, address) > 0;
        }

        /// <summary>whether <paramref name="pwd"/> (plain) is the operator's password.</summary>
        public static bool IsPwd(string name, string pwd)
        {
            return DbHelper.ScalarInt("select count(*) from z_sysadmin where sName=@0 and sPwd=@1",
                name, util.MD5Encrypt(pwd, sysWeb.SystemKeys)) > 0;
        }

        /// <summary>修改密码: <paramref name="pwd"/> comes encrypted.</summary>
        public static bool UpdatePwd(string name, string pwd)
        {
            return DbHelper.Execute("update z_sysadmin set sPwd=@1 where sName=@0", name, pwd) > 0;
        }
    }
}
