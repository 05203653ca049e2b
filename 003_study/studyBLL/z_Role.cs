using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 角色, and the menus each role sees
    /// </summary>
    public class z_Role
    {
        /// <summary>all roles (rId, rName) by rId.</summary>
        public static DataTable getRoles()
        {
            return DbHelper.Table("select rId, rName from z_Role order by rId");
        }

        /// <summary>the menu catalogue: every item (mmId, mmTitle, mId, mTitle).</summary>
        public static DataTable getRolesMenus()
        {
            return z_menus.getMenuList().Tables[0];
        }

        /// <summary>the role's menu set (mmId, mId).</summary>
        public static DataSet getMenuList(int rId)
        {
            return DbHelper.Query("select mmId, mId from z_menusRole where rId=@0 order by mmId, mId", rId);
        }

        /// <summary>true when the role already has a menu set (which a new one then replaces).</summary>
        public static bool IsFirstDataSet(int rId)
        {
            return DbHelper.ScalarInt("select count(*) from z_menusRole where rId=@0", rId) > 0;
        }

        /// <summary>drops the role's menu set.</summary>
        public static bool DeleteZMCData(int rId)
        {
            return DbHelper.Execute("delete from z_menusRole where rId=@0", rId) > 0;
        }

        /// <summary>adds the item <paramref name="mId"/> of the group <paramref name="mmId"/> to the role's set.</summary>
        public static bool InsertZMC(int mmId, int mId, int rId)
        {
            return DbHelper.Execute("insert into z_menusRole (rId, mmId, mId) values (@0, @1, @2)", rId, mmId, mId) > 0;
        }
    }
}
