/*
 * Keeps each user's address book: groups in z_contactType and contacts in z_contact, where each
 * contact also stores its group's name in ctName. Every statement filters on or writes the
 * caller's uId, so a user reaches only his own groups and contacts. Renaming or deleting a group
 * changes both tables in one batch, which keeps the copied names and the group's contacts in step
 * with the group. Lists come back as DataSets, and changes return what DbHelper.Execute gives
 * back.
 */
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 通讯录: a user's contacts (z_contact) in his groups (z_contactType)
    /// </summary>
    public class z_contact
    {
        /// <summary>通讯录分组 (ctId, ctName)</summary>
        public static DataSet getAllCType(int uId)
        {
            // Ordering by ctId keeps the group list in the same order from call to call.
            return DbHelper.Query("select ctId, ctName from z_contactType where uId=@0 order by ctId", uId);
        }

        public static int addCType(int uId, string ctName)
        {
            return DbHelper.Execute("insert into z_contactType (uId, ctName) values (@0, @1)", uId, ctName);
        }

        /// <summary>修改分组: its contacts take the new name too.</summary>
        public static int updateCType(int ctId, string ctName, int uId)
        {
            // Both updates run in one batch. The second one is needed because z_contact keeps its
            // own copy of ctName; without it, the contacts would go on showing the old group name.
            return DbHelper.Execute("update z_contactType set ctName=@1 where ctId=@0 and uId=@2; update z_contact set ctName=@1 where ctId=@0 and uId=@2", ctId, ctName, uId);
        }

        /// <summary>删除分组, with its contacts.</summary>
        public static int deleteCType(int ctId, int uId)
        {
            // The contacts are deleted before their group. Both deletes also match uId, so a ctId
            // that belongs to another user deletes nothing.
            return DbHelper.Execute("delete from z_contact where ctId=@0 and uId=@1; delete from z_contactType where ctId=@0 and uId=@1", ctId, uId);
        }

        /// <summary>联系人列表: one page of the user's contacts, all of them (type "all") or those of the group <paramref name="ctId"/>.</summary>
        public static DataSet getContactByType(int uId, int ctId, string type, int pageSize, int pageIndex, ref int rows)
        {
            const string sql = "select * from z_contact where uId=@0";
            // Any type other than "all" adds the ctId filter, bound as @1. Both cases page in cId
            // order, and the ref rows is filled through Page's out parameter.
            DataTable dt = type == "all" ? DbHelper.Page(sql, "cId", pageIndex, pageSize, out rows, uId)
                : DbHelper.Page(sql + " and ctId=@1", "cId", pageIndex, pageSize, out rows, uId, ctId);
            return dt.DataSet;
        }

        /// <summary>按姓名查找</summary>
        public static DataSet getContactByName(string name, int uId)
        {
            // The % signs are joined to the name inside SQL with ||, so the text matches anywhere
            // in cName and is still bound as a parameter.
            return DbHelper.Query("select * from z_contact where uId=@0 and cName like '%' || @1 || '%' order by cId", uId, name);
        }

        public static DataSet getContactById(int cId, int uId)
        {
            return DbHelper.Query("select * from z_contact where cId=@0 and uId=@1", cId, uId);
        }

        public static int addContact(int ctId, string ctName, int uId, string cName, string cRealName, string cMobile, string cPhone,
            string cFacsimile, string cQQ, string cEmail, string cAddress, string cSummary)
        {
            // ctName is stored with the contact, so callers pass the group's current name together
            // with ctId.
            return DbHelper.Execute("insert into z_contact (ctId, ctName, uId, cName, cRealName, cMobile, cPhone, cFacsimile, cQQ, cEmail, cAddress, cSummary) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)",
                ctId, ctName, uId, cName, cRealName, cMobile, cPhone, cFacsimile, cQQ, cEmail, cAddress, cSummary);
        }

        public static int updateContact(int cId, int ctId, string ctName, string cName, string cRealName, string cMobile, string cPhone,
            string cFacsimile, string cQQ, string cEmail, string cAddress, string cSummary, int uId)
        {
            // cId is bound first and uId last, matching @0 and @12. The uId condition keeps the
            // update to the user's own contact.
            return DbHelper.Execute("update z_contact set ctId=@1, ctName=@2, cName=@3, cRealName=@4, cMobile=@5, cPhone=@6, cFacsimile=@7, cQQ=@8, cEmail=@9, cAddress=@10, cSummary=@11 where cId=@0 and uId=@12",
                cId, ctId, ctName, cName, cRealName, cMobile, cPhone, cFacsimile, cQQ, cEmail, cAddress, cSummary, uId);
        }

        /// <summary>删除联系人: the user's contact whose column <paramref name="field"/> (given SQL, e.g. "cId") is <paramref name="id"/>.</summary>
        public static int daleteContact(int id, int uId, string field)
        {
            // field is written into the statement as the column name, while id and uId are bound
            // as @0 and @1.
            return DbHelper.Execute("delete from z_contact where " + field + "=@0 and uId=@1", id, uId);
        }
    }
}
