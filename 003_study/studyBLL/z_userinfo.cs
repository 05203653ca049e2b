using System;
using System.Data;
using System.Web;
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
            return GetAllTeaRec(companyId, (int)Role.Teacher).DataSet;
        }

        /// <summary>修改登录时间</summary>
        public static int setLoginTime(int uId, string time)
        {
            return DbHelper.Execute("update z_userinfo set uLoginTime=@1 where uId=@0", uId, DateTime.Parse(time));
        }

        /// <summary>用户名是否已存在</summary>
        public static bool SelectcName(string name)
        {
            return DbHelper.ScalarInt("select count(*) from z_userinfo where uName=@0", name) > 0;
        }

        /// <summary>the id of the user with this name and (plain) password, as text; "0" when there is none.</summary>
        public static string getUserId(string name, string pwd)
        {
            return DbHelper.ScalarInt("select uId from z_userinfo where uName=@0 and uPwd=@1", name, util.MD5Encrypt(pwd, pageWeb.SystemKeys)).ToString();
        }

        /// <summary>删除用户</summary>
        public static int DeleteRec(int uId)
        {
            return DbHelper.Execute("delete from z_userinfo where uId=@0", uId);
        }

        /// <summary>删除用户 of the company</summary>
        public static int DeleteRec(int uId, int companyId)
        {
            return DbHelper.Execute("delete from z_userinfo where uId=@0 and cId=@1", uId, companyId);
        }

        /// <summary>
        /// 添加用户 of the role <paramref name="rId"/>: <paramref name="pwd"/> comes encrypted, <paramref name="date"/> is the
        /// registration time as text; false when the name is taken.
        /// </summary>
        public static bool Insert(int rId, string name, string pwd, string realName, string sex, string age, string phone, string email, int cId, string date)
        {
            return Insert(rId, name, pwd, realName, sex, age, phone, email, cId, 0, null, date);
        }

        /// <summary>the user's row.</summary>
        public static DataTable GetRec(int uId)
        {
            return getUserInfoByUid(uId).Tables[0];
        }

        /// <summary>修改用户: <paramref name="pwd"/> comes encrypted; null keeps the password.</summary>
        public static int updateUserInfo(string name, string pwd, string realName, string sex, string age, string phone, int uId)
        {
            return DbHelper.Execute("update or ignore z_userinfo set uName=@0, uPwd=coalesce(@1, uPwd), uRealName=@2, uSex=@3, uAge=@4, uPhone=@5 where uId=@6",
                name, pwd, realName, sex, age, phone, uId);
        }

        /// <summary>
        /// 注册用户: a new user of the company with the role <paramref name="roleId"/>; <paramref name="uPwd"/> is already
        /// encrypted. false when the name is taken.
        /// </summary>
        public static bool Insert(int roleId, string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone,
            string uEmail, int companyId, int sId, string sName, string regDate)
        {
            return DbHelper.Execute("insert or ignore into z_userinfo (rId, uName, uPwd, uRealName, uSex, uAge, uPhone, uEmail, cId, sId, sName, uDateTime) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)",
                roleId, uName, uPwd, uRealName, uSex, uAge, uPhone, uEmail, companyId, sId, sName, DateTime.Parse(regDate)) > 0;
        }

        /// <summary>a user's row, every column</summary>
        public static DataSet getUserInfoByUid(int uId)
        {
            return DbHelper.Query("select * from z_userinfo where uId=@0", uId);
        }

        /// <summary>a user's row, every column, if he is of the company</summary>
        public static DataSet getUserInfoByUid(int uId, int companyId)
        {
            return DbHelper.Query("select * from z_userinfo where uId=@0 and cId=@1", uId, companyId);
        }

        /// <summary>修改用户 (the company administrator's edit of a teacher or student of his company); <paramref name="uPwd"/> is already encrypted.</summary>
        public static int updateUserInfo(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, int uId, int sId, string sName, int companyId)
        {
            return DbHelper.Execute("update z_userinfo set uName=@0, uPwd=@1, uRealName=@2, uSex=@3, uAge=@4, uPhone=@5, sId=@7, sName=@8 where uId=@6 and cId=@9",
                uName, uPwd, uRealName, uSex, uAge, uPhone, uId, sId, sName, companyId);
        }

        /// <summary>修改基本资料: name, sex and birth date; the signed-in user's cookie follows.</summary>
        public static int updateUserInfo(int uId, string uRealName, string uSex, string uAge)
        {
            int changed = DbHelper.Execute("update z_userinfo set uRealName=@1, uSex=@2, uAge=@3 where uId=@0", uId, uRealName, uSex, uAge);
            HttpCookie cookie = HttpContext.Current == null ? null : HttpContext.Current.Request.Cookies[pageWeb.CookieName];
            if (changed > 0 && cookie != null && pageWeb.getUserInfo("uId", "") == uId.ToString())
            {
                cookie.Values["uRealName"] = util.MD5Encrypt(uRealName, pageWeb.SystemKeys);
                cookie.Values["uSex"] = util.MD5Encrypt(uSex, pageWeb.SystemKeys);
                cookie.Values["uAge"] = util.MD5Encrypt(uAge, pageWeb.SystemKeys);
                cookie.Path = "/";
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
            return changed;
        }

        /// <summary>修改个人信息</summary>
        public static int updateUserInfo(int uId, string email, string address, string location, string school, string qq,
            string hobby, string hotto, string assess, string phone)
        {
            return DbHelper.Execute("update z_userinfo set udEmail=@1, udAddress=@2, udLocation=@3, udSchool=@4, udQQ=@5, udHobby=@6, udHotto=@7, udAssess=@8, uPhone=@9 where uId=@0",
                uId, email, address, location, school, qq, hobby, hotto, assess, phone);
        }

        /// <summary>
        /// 注册用户列表: one page of the company's users of the role <paramref name="rid"/> (alias us), each with his
        /// teacher (tId, tRealName). <paramref name="where"/> goes in beside the role, within its brackets.
        /// </summary>
        public static DataTable GetAllRegisterUser(int size, ref int rows, int index, int companyId, int rid, string where)
        {
            return DbHelper.Page("select us.*, st.tId, st.tRealName from z_userinfo us left join z_student_teacher st on st.uId=us.uId where us.cId=@0 and (us.rId=@1" + where + ")",
                "us.uId", index, size, out rows, companyId, rid);
        }

        /// <summary>
        /// 注册人数检查: 1 while the company has fewer users of the role <paramref name="rid"/> (2 teachers, 1 students)
        /// than its limit (cRigeTeach, cRigeStudent), else 0.
        /// </summary>
        public static int checkRegisterCount(int companyId, int rid)
        {
            int limit = DbHelper.ScalarInt("select " + (rid == (int)Role.Teacher ? "cRigeTeach" : "cRigeStudent") + " from z_compayinfo where cId=@0", companyId);
            int count = DbHelper.ScalarInt("select count(*) from z_userinfo where cId=@0 and rId=@1", companyId, rid);
            return count < limit ? 1 : 0;
        }

        /// <summary>
        /// 导入学生: the rows (uName, uPwd, uRealName, uSex, uAge, uPhone; plain passwords) become students of the company;
        /// answers "有重名的注册用户:" and the names already taken, or "" when none was.
        /// </summary>
        public static string importStudent(int companyId, DataTable table, string date)
        {
            string taken = "";
            foreach (DataRow dr in table.Rows)
            {
                string name = dr["uName"].ToString().Trim();
                if (!Insert((int)Role.Student, name, util.MD5Encrypt(dr["uPwd"].ToString().Trim(), pageWeb.SystemKeys), dr["uRealName"].ToString().Trim(),
                    dr["uSex"].ToString().Trim(), dr["uAge"].ToString().Trim(), dr["uPhone"].ToString().Trim(), "", companyId, 0, "", date))
                    taken += (taken == "" ? "" : ",") + name;
            }
            return taken == "" ? "" : "有重名的注册用户:" + taken;
        }

        /// <summary>the company's users of the role <paramref name="rid"/> (uId, uRealName, ...)</summary>
        public static DataTable GetAllTeaRec(int companyId, int rid)
        {
            return DbHelper.Table("select * from z_userinfo where cId=@0 and rId=@1 order by uId", companyId, rid);
        }

        /// <summary>all the company's users that fit <paramref name="where"/></summary>
        public static DataTable getAllUser(int companyId, string where)
        {
            return DbHelper.Table("select * from z_userinfo where cId=@0" + where + " order by uId", companyId);
        }

        /// <summary>修改心情</summary>
        public static int setUserMood(int uId, string mood)
        {
            return DbHelper.Execute("update z_userinfo set uMood=@1 where uId=@0", uId, mood);
        }

        /// <summary>修改密码: <paramref name="pwd"/> is plain.</summary>
        public static int updatePwd(int uId, string pwd)
        {
            return DbHelper.Execute("update z_userinfo set uPwd=@1 where uId=@0", uId, util.MD5Encrypt(pwd, pageWeb.SystemKeys));
        }

        /// <summary>修改头像: the big and small pictures, under userPath.</summary>
        public static int updateUserImg(int uId, string imgMax, string imgMin)
        {
            return DbHelper.Execute("update z_userinfo set uImgMax=@1, uImgMin=@2 where uId=@0", uId, imgMax, imgMin);
        }
    }
}
