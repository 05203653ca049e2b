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
    }
}
