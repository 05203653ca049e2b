using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 部门
    /// </summary>
    public class z_section
    {
        /// <summary>the company's departments (sId, sName) that fit <paramref name="where"/></summary>
        public static DataTable getSection(int companyId, string where)
        {
            return DbHelper.Table("select * from z_section where cId=@0" + where + " order by sId", companyId);
        }

        /// <summary>one page of the company's departments that fit <paramref name="where"/>; <paramref name="rows"/> gets how many there are.</summary>
        public static DataTable getSection(int index, int size, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_section where cId=@0" + where, "sId", index, size, out rows, companyId);
        }

        /// <summary>增加部门</summary>
        public static int addSection(int companyId, string sName)
        {
            return DbHelper.Execute("insert into z_section (cId, sName) values (@0, @1)", companyId, sName);
        }

        /// <summary>修改部门: its users' copy of the name follows.</summary>
        public static int updateSection(int sId, int companyId, string sName)
        {
            int changed = DbHelper.Execute("update z_section set sName=@2 where sId=@0 and cId=@1", sId, companyId, sName);
            if (changed > 0) DbHelper.Execute("update z_userinfo set sName=@1 where sId=@0", sId, sName);
            return changed;
        }

        /// <summary>删除部门</summary>
        public static int deleteSection(int sId, int companyId)
        {
            return DbHelper.Execute("delete from z_section where sId=@0 and cId=@1", sId, companyId);
        }
    }
}
