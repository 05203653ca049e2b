/*
 * Keeps training plans in z_plan, each scoped to a company: every statement matches cId along with
 * pId, so a plan of another company is neither read nor changed. A plan starts at pStutas 0, and
 * markPaln later stores the review outcome, the reviewer, the comment and the review time.
 */
using System;
using System.Data;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 培训计划
    /// </summary>
    public class z_plan
    {
        /// <summary>增加计划: a new plan waits for review (pStutas 0); answers the rows added.</summary>
        public static int addPlan(string name, int type, string context, int uId, string uReal, int companyId, string goal,
            int join, int cost, string trainDate, int teacherId, string teacherReal)
        {
            // pDateTime comes from this machine's clock, not from the caller, and pStutas is the
            // literal 0, which is why only 13 arguments fill @0 to @12.
            return DbHelper.Execute("insert into z_plan (pName, pType, pContext, uId, uReal, cId, pGoal, pJoin, pCost, pYtrainDate, pTeacher_uId, pTeacher_uReal, pDateTime, pStutas) "
                + "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, 0)",
                name, type, context, uId, uReal, companyId, goal, join, cost, trainDate, teacherId, teacherReal, DateTime.Now);
        }

        /// <summary>修改计划</summary>
        public static int updatePlan(int pId, int companyId, string name, int type, string context, string goal,
            int join, int cost, string trainDate, int teacherId, string teacherReal)
        {
            // Only the plan's content changes; pStutas and the review fields keep their values, so
            // an edited plan keeps its earlier review.
            return DbHelper.Execute("update z_plan set pName=@2, pType=@3, pContext=@4, pGoal=@5, pJoin=@6, pCost=@7, pYtrainDate=@8, pTeacher_uId=@9, pTeacher_uReal=@10 where pId=@0 and cId=@1",
                pId, companyId, name, type, context, goal, join, cost, trainDate, teacherId, teacherReal);
        }

        /// <summary>获取一个计划</summary>
        public static DataTable getPlanById(int pId, int companyId, string where)
        {
            return DbHelper.Table("select * from z_plan where pId=@0 and cId=@1" + where, pId, companyId);
        }

        /// <summary>公司的计划, newest first: one page and the number of rows in all.</summary>
        public static DataTable getPlanAll(int index, int size, ref int rows, int companyId, string where)
        {
            // The "where" text lands inside "(1=1 ... )", so an empty string keeps every plan of
            // the company and a filter must begin with " and", e.g. " and pStutas=1" gives "cId=@0
            // and (1=1 and pStutas=1)".
            return DbHelper.Page("select * from z_plan where cId=@0 and (1=1" + where + ")", "pId desc", index, size, out rows, companyId);
        }

        /// <summary>删除计划</summary>
        public static int delePlan(int pId, int companyId)
        {
            return DbHelper.Execute("delete from z_plan where pId=@0 and cId=@1", pId, companyId);
        }

        /// <summary>审核计划: <paramref name="state"/> 1 passed, 2 failed, with the reviewer and the comment.</summary>
        public static int markPaln(int pId, int companyId, int uId, string uReal, string comment, int state)
        {
            // pExam_Date is stamped from this machine's clock at the moment of review.
            return DbHelper.Execute("update z_plan set pStutas=@2, pExam_uId=@3, pExam_uReal=@4, pExam_comment=@5, pExam_Date=@6 where pId=@0 and cId=@1",
                pId, companyId, state, uId, uReal, comment, DateTime.Now);
        }
    }
}
