using System;
using System.Data;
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
    }
}
