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
    }
}
