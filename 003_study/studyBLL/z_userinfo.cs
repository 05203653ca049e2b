using System;
using System.Data;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class z_userinfo
    {
        /// <summary>获取全部老师: the company's teachers (role 2), uId and uRealName among them.</summary>
        public static DataSet getAllTeacher(int companyId)
        {
            return DbHelper.Query("select * from z_userinfo where cId=@0 and rId=2 order by uId", companyId);
        }

        /// <summary>修改登录时间</summary>
        public static int setLoginTime(int uId, string time)
        {
            return DbHelper.Execute("update z_userinfo set uLoginTime=@1 where uId=@0", uId, time);
        }

        /// <summary>用户名是否已存在</summary>
        public static bool SelectcName(string name)
        {
            return DbHelper.ScalarInt("select count(*) from z_userinfo where uName=@0", name) > 0;
        }

        /// <summary>the id of the user with this name and (plain) password, as text; "" when there is none.</summary>
        public static string getUserId(string name, string pwd)
        {
            return DbHelper.ScalarInt("select uId from z_userinfo where uName=@0 and uPwd=@1", name, util.MD5Encrypt(pwd, pageWeb.SystemKeys)).ToString();
        }

        /// <summary>删除用户</summary>
        public static int DeleteRec(int uId)
        {
            return DbHelper.Execute("delete from z_userinfo where uId=@0", uId);
        }

        /// <summary>
        /// 添加用户 of the role <paramref name="rId"/>: <paramref name="pwd"/> comes encrypted, <paramref name="date"/> is the
        /// registration time as text; false when the name is taken.
        /// </summary>
        public static bool Insert(int rId, string name, string pwd, string realName, string sex, string age, string phone, string email, int cId, string date)
        {
            return DbHelper.Execute("insert or ignore into z_userinfo (rId, uName, uPwd, uRealName, uSex, uAge, uPhone, uEmail, cId, uDateTime) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                rId, name, pwd, realName, sex, age, phone, email, cId, DateTime.Parse(date)) > 0;
        }

        /// <summary>the user's row.</summary>
        public static DataTable GetRec(int uId)
        {
            return DbHelper.Table("select * from z_userinfo where uId=@0", uId);
        }

        /// <summary>修改用户: <paramref name="pwd"/> comes encrypted.</summary>
        public static int updateUserInfo(string name, string pwd, string realName, string sex, string age, string phone, int uId)
        {
            return DbHelper.Execute("update z_userinfo set uName=@0, uPwd=@1, uRealName=@2, uSex=@3, uAge=@4, uPhone=@5 where uId=@6",
                name, pwd, realName, sex, age, phone, uId);
        }
    }
}
