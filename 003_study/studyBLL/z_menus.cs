using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class z_menus
    {
        /// <summary>
        /// 左侧菜单: table 0 the items (mmId, mTitle, mUrl) that both the company's set and the role's set hold,
        /// table 1 their groups (mmId, mmTitle).
        /// </summary>
        public static DataSet getMenuLeft(int roleId, int companyId)
        {
            const string items = "select m.mId, m.mmId, m.mTitle, m.mUrl from z_menus m where m.mId in (select mId from z_menusCompany where cId=@1) and m.mId in (select mId from z_menusRole where rId=@0)";
            return DbHelper.Query(items + " order by m.mmId, m.mId; "
                + "select mmId, mmTitle from z_menusMain where mmId in (select mmId from (" + items + ")) order by mmId;", roleId, companyId);
        }

        /// <summary>the menu catalogue: every item (mmId, mmTitle, mId, mTitle) by group.</summary>
        public static DataSet getMenuList()
        {
            return DbHelper.Query("select m.mmId, mm.mmTitle, m.mId, m.mTitle from z_menus m join z_menusMain mm on mm.mmId=m.mmId order by m.mmId, m.mId");
        }

        /// <summary>the company's menu set (mmId, mId).</summary>
        public static DataSet getMenuList(int cId)
        {
            return DbHelper.Query("select mmId, mId from z_menusCompany where cId=@0 order by mmId, mId", cId);
        }

        /// <summary>true when the company already has a menu set (which a new one then replaces).</summary>
        public static bool IsFirstDataSet(int cId)
        {
            return DbHelper.ScalarInt("select count(*) from z_menusCompany where cId=@0", cId) > 0;
        }

        /// <summary>drops the company's menu set.</summary>
        public static bool DeleteZMCData(int cId)
        {
            return DbHelper.Execute("delete from z_menusCompany where cId=@0", cId) > 0;
        }

        /// <summary>adds the item <paramref name="mId"/> of the group <paramref name="mmId"/> to the company's set.</summary>
        public static bool InsertZMC(int mmId, int mId, int cId)
        {
            return DbHelper.Execute("insert into z_menusCompany (cId, mmId, mId) values (@0, @1, @2)", cId, mmId, mId) > 0;
        }
    }
}
