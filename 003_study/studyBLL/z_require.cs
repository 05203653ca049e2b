/*
 * Keeps training requirements in z_require per company: each call matches cId, and also rId where
 * one row is meant. A new requirement waits at rStutas 0 until the six-argument updateRequire
 * records the outcome, the reviewer, the comment and the time; the four-argument one edits only
 * the name and the text.
 */
using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 培训需求
    /// </summary>
    public class z_require
    {
        /// <summary>获取一个需求</summary>
        public static DataTable getRequire(int rId, int companyId)
        {
            return DbHelper.Table("select * from z_require where rId=@0 and cId=@1", rId, companyId);
        }

        /// <summary>公司的需求, newest first: one page and the number of rows in all.</summary>
        public static DataTable getRequire(int index, int size, ref int rows, int companyId, string where)
        {
            // The "where" text follows "cId=@0" without brackets, so it must be empty or start
            // with " and", e.g. " and rStutas=0" lists the requirements still waiting for review.
            return DbHelper.Page("select * from z_require where cId=@0" + where, "rId desc", index, size, out rows, companyId);
        }

        /// <summary>增加需求: a new one waits for review (rStutas 0).</summary>
        public static int addRequire(string name, string context, int uId, string uReal, int companyId)
        {
            // rDateTime comes from this machine's clock, and rStutas is written as the literal 0
            // rather than taken from a parameter.
            return DbHelper.Execute("insert into z_require (rName, rContext, uId, uReal, cId, rDateTime, rStutas) values (@0, @1, @2, @3, @4, @5, 0)",
                name, context, uId, uReal, companyId, DateTime.Now);
        }

        /// <summary>修改需求</summary>
        public static int updateRequire(string name, string context, int rId, int companyId)
        {
            return DbHelper.Execute("update z_require set rName=@0, rContext=@1 where rId=@2 and cId=@3", name, context, rId, companyId);
        }

        /// <summary>审核需求: <paramref name="stutas"/> 1 passed, 2 failed, with the reviewer and the comment.</summary>
        public static int updateRequire(int stutas, int uId, string uReal, string comment, int rId, int companyId)
        {
            // The arguments fill @0 to @6 in the order written, with rId and cId last; rExam_Time
            // is taken from this machine's clock.
            return DbHelper.Execute("update z_require set rStutas=@0, rExam_uId=@1, rExam_Real=@2, rExam_Comment=@3, rExam_Time=@4 where rId=@5 and cId=@6",
                stutas, uId, uReal, comment, DateTime.Now, rId, companyId);
        }

        /// <summary>删除需求</summary>
        public static int deleRequireById(int rId, int companyId)
        {
            return DbHelper.Execute("delete from z_require where rId=@0 and cId=@1", rId, companyId);
        }
    }
}
