using System.Data;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public class z_Login
    {
        /// <summary>1 when the name and password fit a user, else 0.</summary>
        public static int isLogin(string name, string pwd)
        {
            return DbHelper.ScalarInt("select count(*) from z_userinfo where uName=@0 and uPwd=@1",
                name, util.MD5Encrypt(pwd, pageWeb.SystemKeys)) > 0 ? 1 : 0;
        }

        /// <summary>loads the user and writes the cookie szUserInfo that <see cref="pageWeb"/> reads.</summary>
        public static void getUserInfo(string name, string pwd)
        {
            DataTable dt = DbHelper.Table("select uId, uName, uRealName, rId as uRoleId, cId as uCompanyId, uSex, uAge, uImgMax, uImgMin from z_userinfo where uName=@0 and uPwd=@1",
                name, util.MD5Encrypt(pwd, pageWeb.SystemKeys));
            if (dt.Rows.Count > 0)
            {
                pageWeb.writeCookie(pageWeb.CookieName, dt.Rows[0], "uId", "uName", "uRealName", "uRoleId", "uCompanyId", "uSex", "uAge", "uImgMax", "uImgMin");
            }
        }

        /// <summary>a user's row: uId, uName, uRealName, uImgMin, ...</summary>
        public static DataSet getUserInfo(int uId)
        {
            return z_userinfo.getUserInfoByUid(uId);
        }
    }
}
