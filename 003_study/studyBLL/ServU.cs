using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// FTP账户: the program's own record of the FTP accounts that teachers and company administrators upload
    /// courseware through, kept in the table z_ftp. No FTP server runs here; one that serves these accounts reads that table.
    /// </summary>
    public class ServU
    {
        /// <summary>开通FTP账户 for the user <paramref name="uId"/>, whose home is his courseware folder <paramref name="homeDir"/>.</summary>
        public static int addFtp(string name, string pwd, int disable, string homeDir, int relPaths, string expire, string group,
            int maxUsers, int maxUpload, int maxDownload, int writable, long quota, int listable, int uId)
        {
            return DbHelper.Execute("insert into z_ftp (uId, fName, fPwd, fDisable, fHomeDir, fRelPaths, fExpire, fGroup, fMaxUsers, fMaxUpload, fMaxDownload, fWritable, fQuota, fListable) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13)",
                uId, name, util.MD5Encrypt(pwd, pageWeb.SystemKeys), disable, homeDir, relPaths, expire, group, maxUsers, maxUpload, maxDownload, writable, quota, listable);
        }

        /// <summary>删除FTP账户</summary>
        public static int deleFtp(int uId)
        {
            return DbHelper.Execute("delete from z_ftp where uId=@0", uId);
        }

        /// <summary>修改FTP密码: <paramref name="oldPwd"/> and <paramref name="newPwd"/> are plain.</summary>
        public static int updatePwd(string name, string oldPwd, string newPwd)
        {
            return DbHelper.Execute("update z_ftp set fPwd=@2 where fName=@0 and fPwd=@1",
                name, util.MD5Encrypt(oldPwd, pageWeb.SystemKeys), util.MD5Encrypt(newPwd, pageWeb.SystemKeys));
        }
    }
}
