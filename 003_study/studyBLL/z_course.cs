/*
 * Serves a company's course pages. Courses live in z_course, and their assignments,
 * recommendations, applications, courseware and comments live in their own tables keyed by cId.
 * Dates arrive from the pages as text and are converted before binding: toDate lets an empty value
 * become null, and DateTime.Parse is used where a date is required. Some list methods return ready
 * HTML table rows, built by courseRows or inline. Others wrap their result tables in a DataSet
 * through toSet, so callers read Table0, Table1. The user-facing lists (my courses,
 * recommendations, newest courses) leave out closed courses by filtering on cClose=0.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using studyBLL.command;
using studyDAT;

namespace studyBLL
{
    /// <summary>
    /// 课程: courses (cType 1 课件点播, 2 实时课堂), the users each is assigned to, recommendations, applications,
    /// courseware and comments.
    /// </summary>
    public class z_course
    {
        /// <summary>a date the pages give as text, or null when there is none.</summary>
        private static object toDate(string value)
        {
            // A null or empty string becomes a database null, for example when no end time is
            // given. Any other text must parse, or DateTime.Parse throws. The boxing gives both
            // branches the type object.
            return string.IsNullOrEmpty(value) ? null : (object)DateTime.Parse(value);
        }

        /// <summary>the tables in one DataSet, as Table0, Table1, ...</summary>
        private static DataSet toSet(params DataTable[] tables)
        {
            DataSet ds = new DataSet();
            foreach (DataTable t in tables)
            {
                // The copy is needed because a DataTable can belong to only one DataSet, and Page
                // results already sit in one, since callers use their .DataSet.
                DataTable copy = t.Copy();
                // The name is taken from the count before Add, so the first table becomes Table0
                // and the second Table1.
                copy.TableName = "Table" + ds.Tables.Count;
                ds.Tables.Add(copy);
            }
            return ds;
        }

        /// <summary>添加课程: the new course's id.</summary>
        public static int addCourse(int companyId, string cName, int cType, int uId, string uRealName, string cImg, string cStartTime, string cEndTime, int cDown, string cComment)
        {
            // Insert returns the new id. cDateTime is always the current server time, never a
            // value from the caller.
            return DbHelper.Insert("insert into z_course (companyId, cName, cType, uId, uRealName, cImg, cStartTime, cEndTime, cDown, cComment, cDateTime) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                companyId, cName, cType, uId, uRealName, cImg, toDate(cStartTime), toDate(cEndTime), cDown, cComment, DateTime.Now);
        }

        /// <summary>修改课程 of the company <paramref name="companyId"/></summary>
        public static int updateCourse(int cId, string cName, int uId, string uRealName, string cImg, string cStartTime, string cEndTime, int cDown, string cComment, int companyId)
        {
            // companyId appears only in the where clause, so a course cannot move to another
            // company. cType is not changed here.
            return DbHelper.Execute("update z_course set cName=@1, uId=@2, uRealName=@3, cImg=@4, cStartTime=@5, cEndTime=@6, cDown=@7, cComment=@8 where cId=@0 and companyId=@9",
                cId, cName, uId, uRealName, cImg, toDate(cStartTime), toDate(cEndTime), cDown, cComment, companyId);
        }

        /// <summary>删除课程, with its courseware, assignments, recommendation, applications and comments.</summary>
        public static int deleteCourse(int cId, int companyId)
        {
            // The ownership check comes first because the deletes below match on cId alone.
            // Returns 0 when the course is not this company's.
            if (DbHelper.ScalarInt("select count(*) from z_course where cId=@0 and companyId=@1", cId, companyId) == 0) return 0;
            // The dependent rows are removed before the course row itself, all in one batch.
            return DbHelper.Execute("delete from z_courseWare where cId=@0; delete from z_courseAssign where cId=@0; delete from z_courseRecommend where cId=@0; "
                + "delete from z_courseApply where cId=@0; delete from z_courseComment where cId=@0; delete from z_course where cId=@0", cId);
        }

        /// <summary>关闭 (<paramref name="type"/> 1) or 开启 (0) a course: a closed one leaves the users' lists.</summary>
        public static int showCourse(int cId, int type, int companyId)
        {
            // type is stored as-is in cClose. courseRows treats "1" as closed and any other value
            // as open.
            return DbHelper.Execute("update z_course set cClose=@1 where cId=@0 and companyId=@2", cId, type, companyId);
        }

        /// <summary>the course's row (cName, uId, uRealName, cType, cStartTime, cEndTime, cComment, ...).</summary>
        public static DataTable getCourseById(int cId)
        {
            return DbHelper.Table("select * from z_course c where c.cId=@0", cId);
        }

        /// <summary>the course's row with counts, the number of users assigned to it.</summary>
        public static DataTable getCourseById(int cId, string where)
        {
            // where is appended as SQL text after the cId condition, so it has to start with a
            // connective, e.g. " and c.companyId=5".
            return DbHelper.Table("select c.*, (select count(*) from z_courseAssign a where a.cId=c.cId) as counts from z_course c where c.cId=@0" + where, cId);
        }

        /// <summary>the course list's rows for cCourseManger.</summary>
        private static string courseRows(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            // i numbers the rows 1..n within this page only, not across pages.
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                string cId = dr["cId"].ToString();
                // cClose is compared as text with "1", whatever its column type.
                bool closed = dr["cClose"].ToString().Equals("1");
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width: 6%;' class='booklistTd'>" + i + "</td>\n");
                // Names are HTML-encoded before they go into the markup.
                sb.Append("<td style='width: 24%;' class='booklistTd'><a href='cWList.aspx?cId=" + cId + "'>" + HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a></td>\n");
                // Only cType "2" shows 实时课堂. Every other value shows 课件点播.
                sb.Append("<td style='width: 10%;' class='booklistTd'>" + (dr["cType"].ToString().Equals("2") ? "实时课堂" : "课件点播") + "</td>\n");
                sb.Append("<td style='width: 10%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</td>\n");
                sb.Append("<td style='width: 12%;' class='booklistTd'>" + util.GetStandardDate(dr["cStartTime"].ToString()) + "</td>\n");
                sb.Append("<td style='width: 12%;' class='booklistTd'>" + util.GetStandardDate(dr["cEndTime"].ToString()) + "</td>\n");
                // The toggle link sends sw=0 to open a closed course and sw=1 to close an open
                // one. Its label shows the action, not the current state.
                sb.Append("<td style='width: 26%;' class='booklistTd'><a href='cAddCourse.aspx?cId=" + cId + "'>编辑</a> | <a href='cAssign.aspx?cId=" + cId + "'>分配</a> | "
                    + "<a href='cCourseManger.aspx?sw=" + (closed ? "0" : "1") + "&cId=" + cId + "'>" + (closed ? "开启" : "关闭") + "</a> | "
                    + "<a href='cCourseManger.aspx?tu=1&cId=" + cId + "'>推荐</a> | "
                    + "<a href='cCourseManger.aspx?delete=1&cId=" + cId + "' onclick=\"return confirm('确定删除此课程吗？')\">删除</a></td>");
                sb.Append("</tr>");
                i++;
            }
            // An empty page still gets one row showing 暂无课程. The blank cell plus colspan 6 spans
            // the seven columns.
            if (dt.Rows.Count == 0)
                sb.Append("<tr class='booklistTr'><td style='width: 6%;'></td><td style='color:red;' colspan='6'>暂无课程</td></tr>");
            return sb.ToString();
        }

        /// <summary>教师的课程: the rows of a page of the courses the teacher teaches.</summary>
        public static string getCourseByTechId(int uId, int index, int size, ref int rows, string where)
        {
            // where is appended to the SQL as text. Rows are sorted by cId desc, so the highest
            // ids come first.
            return courseRows(DbHelper.Page("select * from z_course where uId=@0" + where, "cId desc", index, size, out rows, uId));
        }

        /// <summary>机构的课程: the rows of a page of the company's courses.</summary>
        public static string getCourseByCompanyId(int companyId, int index, int size, ref int rows, string where)
        {
            return courseRows(DbHelper.Page("select * from z_course where companyId=@0" + where, "cId desc", index, size, out rows, companyId));
        }

        /// <summary>我的课程: the rows of a page of the open courses of the kind <paramref name="ctId"/> the user is assigned to.</summary>
        public static string getCourseByUid_ctId(int uId, int ctId, int index, int size, ref int rows, string where)
        {
            // The join keeps only courses assigned to uId. ctId is matched against cType (1 or 2),
            // and cClose=0 leaves out closed courses.
            DataTable dt = DbHelper.Page("select c.* from z_course c join z_courseAssign a on a.cId=c.cId where a.uId=@0 and c.cType=@1 and c.cClose=0" + where,
                "c.cId desc", index, size, out rows, uId, ctId);
            StringBuilder sb = new StringBuilder();
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width: 8%;' class='booklistTd'>" + i + "</td>\n");
                sb.Append("<td style='width: 44%;' class='booklistTd'><a href='cWList.aspx?cId=" + dr["cId"] + "'>" + HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a></td>\n");
                sb.Append("<td style='width: 16%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</td>\n");
                sb.Append("<td style='width: 16%;' class='booklistTd'>" + util.GetStandardDate(dr["cStartTime"].ToString()) + "</td>\n");
                sb.Append("<td style='width: 16%;' class='booklistTd'>" + util.GetStandardDate(dr["cEndTime"].ToString()) + "</td>\n");
                sb.Append("</tr>");
                i++;
            }
            // The blank cell plus colspan 4 spans the five columns of this table.
            if (dt.Rows.Count == 0)
                sb.Append("<tr class='booklistTr'><td style='width: 8%;'></td><td style='color:red;' colspan='4'>暂无课程</td></tr>");
            return sb.ToString();
        }

        /// <summary>分配课程 to one user.</summary>
        public static int setCourseAssign(int cId, string cName, int uId, string uRealName)
        {
            // Unlike setCourseAssign_Stu, this inserts without checking for an existing
            // assignment.
            return DbHelper.Execute("insert into z_courseAssign (cId, cName, uId, uRealName) values (@0, @1, @2, @3)", cId, cName, uId, uRealName);
        }

        /// <summary>分配课程 to the users of the comma lists not yet assigned to it: the number assigned.</summary>
        public static int setCourseAssign_Stu(int cId, string cName, string uIds, string uRealNames)
        {
            // Empty ids are dropped from the list. Names pair with ids by position, e.g. "3,5"
            // with "Ann,Bo" assigns 3 to Ann and 5 to Bo.
            string[] ids = (uIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] names = (uRealNames ?? "").Split(',');
            int result = 0;
            for (int i = 0; i < ids.Length; i++)
            {
                // The not exists condition skips a user who is already assigned, so that id adds 0
                // to result. For example, with ids "3,5" and 3 already assigned, the result is 1.
                result += DbHelper.Execute("insert into z_courseAssign (cId, cName, uId, uRealName) select @0, @1, @2, @3 where not exists (select 1 from z_courseAssign where cId=@0 and uId=@2)",
                    cId, cName, util.toInt(ids[i].Trim()), i < names.Length ? names[i].Trim() : "");
            }
            return result;
        }

        /// <summary>删除分配</summary>
        public static int deleteCourseAssign(int aId, int companyId)
        {
            // The subquery limits the delete to assignments of this company's courses.
            return DbHelper.Execute("delete from z_courseAssign where aId=@0 and cId in (select cId from z_course where companyId=@1)", aId, companyId);
        }

        /// <summary>table 0 a page of the users assigned to the course (aId, uName, uRealName, uSex), table 1 all of them.</summary>
        public static DataSet getCaassign_UserInfo(int cId, int index, int size, ref int rows)
        {
            const string sql = "select a.aId, u.uId, u.uName, u.uRealName, u.uSex from z_courseAssign a join z_userinfo u on u.uId=a.uId where a.cId=@0";
            // One query feeds both tables: Table0 is the page in a.aId order, and Table1 is every
            // assigned user in aId order.
            return toSet(DbHelper.Page(sql, "a.aId", index, size, out rows, cId), DbHelper.Table(sql + " order by a.aId", cId));
        }

        /// <summary>
        /// 查找用户 of the company by kind: 1 students by name, 2 students by department, 3 teachers by name (uId, uRealName).
        /// </summary>
        public static DataSet getUserIfo_type(string name, int uId, int type, int companyId)
        {
            // Type 2 searches the sName column. Types 1 and 3 search uRealName.
            string column = type == 2 ? "sName" : "uRealName";
            // Type 3 looks for rId 2 and the other types for rId 1, and uId<>@2 leaves out the
            // caller. ifnull lets an empty search also match users whose column is null. Example:
            // type 3 with "Li" returns teachers whose uRealName contains Li.
            return DbHelper.Query("select uId, uRealName from z_userinfo where cId=@0 and rId=@1 and uId<>@2 and ifnull(" + column + ", '') like '%' || @3 || '%' order by uId",
                companyId, type == 3 ? 2 : 1, uId, name);
        }

        /// <summary>推荐课程 (once).</summary>
        public static int tuCourse(int cId, int companyId)
        {
            // The insert happens only when the course belongs to the company and no recommendation
            // exists yet for this cId, so repeated calls add nothing.
            return DbHelper.Execute("insert into z_courseRecommend (cId, companyId, crDateTime) select @0, @1, @2 where exists (select 1 from z_course where cId=@0 and companyId=@1) and not exists (select 1 from z_courseRecommend where cId=@0)",
                cId, companyId, DateTime.Now);
        }

        /// <summary>the company's recommended courses (crId, cId, cName).</summary>
        public static DataSet getRecom(int companyId, int index, int size, ref int rows)
        {
            // toSet wraps the single page so callers read it as Table0.
            return toSet(DbHelper.Page("select r.crId, c.cId, c.cName from z_courseRecommend r join z_course c on c.cId=r.cId where r.companyId=@0",
                "r.crId desc", index, size, out rows, companyId));
        }

        /// <summary>取消推荐</summary>
        public static int deleteRecom(int crId, int cId, int companyId)
        {
            // crId, cId and companyId must all match, or nothing is deleted.
            return DbHelper.Execute("delete from z_courseRecommend where crId=@0 and cId=@1 and companyId=@2", crId, cId, companyId);
        }

        /// <summary>the company's open recommended courses that the user is not assigned to.</summary>
        public static DataSet getCourseRecommend(int companyId, int uId, int index, int size, ref int rows)
        {
            // not in leaves out courses the user is already assigned to, and cClose=0 leaves out
            // closed ones.
            return toSet(DbHelper.Page("select c.*, r.crId from z_courseRecommend r join z_course c on c.cId=r.cId where r.companyId=@0 and c.cClose=0 and c.cId not in (select cId from z_courseAssign where uId=@1)",
                "r.crId desc", index, size, out rows, companyId, uId));
        }

        /// <summary>申请学习课程</summary>
        public static int setApplyCourse(int companyId, int uId, string uRealName, int cId, string cName, string comment, string date)
        {
            // Unlike toDate, DateTime.Parse throws on empty or unreadable date text.
            return DbHelper.Execute("insert into z_courseApply (companyId, uId, uRealName, cId, cName, aComment, aDateTime) values (@0, @1, @2, @3, @4, @5, @6)",
                companyId, uId, uRealName, cId, cName, comment, DateTime.Parse(date));
        }

        /// <summary>the company's applications (aId, cId, cName, uId, uRealName, aComment, aDateTime).</summary>
        public static DataSet getApplyEndo(int companyId, int index, int size, ref int rows)
        {
            // The whole z_courseApply rows are returned, highest aId first.
            return toSet(DbHelper.Page("select * from z_courseApply where companyId=@0", "aId desc", index, size, out rows, companyId));
        }

        /// <summary>删除申请</summary>
        public static int deleteApplyEndo(int aId)
        {
            return DbHelper.Execute("delete from z_courseApply where aId=@0", aId);
        }

        /// <summary>table 0 the course, table 1 its courseware.</summary>
        public static DataSet getCourseWareById(int cId)
        {
            // Two statements run in one call, so the DataSet holds the course first and then its
            // courseware in cwId order.
            return DbHelper.Query("select * from z_course where cId=@0; select * from z_courseWare where cId=@0 order by cwId", cId);
        }

        /// <summary>the courseware's row (cwName, cwStartTime, cwEndtime, cwUrl, ...).</summary>
        public static DataSet getCourseWareByWid(int cwId)
        {
            return DbHelper.Query("select * from z_courseWare where cwId=@0", cwId);
        }

        /// <summary>添加课件</summary>
        public static int addCourseWare(int cId, string cwName, string cwStartTime, string cwEndtime, string cwUrl)
        {
            // toDate stores an empty start or end time as null.
            return DbHelper.Execute("insert into z_courseWare (cId, cwName, cwStartTime, cwEndtime, cwUrl) values (@0, @1, @2, @3, @4)",
                cId, cwName, toDate(cwStartTime), toDate(cwEndtime), cwUrl);
        }

        /// <summary>修改课件</summary>
        public static int updateCourseWare(int cwId, string cwName, string cwStartTime, string cwEndtime, string cwUrl)
        {
            // Empty times become null here as well, replacing any stored value.
            return DbHelper.Execute("update z_courseWare set cwName=@1, cwStartTime=@2, cwEndtime=@3, cwUrl=@4 where cwId=@0",
                cwId, cwName, toDate(cwStartTime), toDate(cwEndtime), cwUrl);
        }

        /// <summary>删除课件</summary>
        public static int deleCourseWare(int cwId, int cId, int companyId)
        {
            // The courseware must belong to the given cId, and that course must belong to the
            // company.
            return DbHelper.Execute("delete from z_courseWare where cwId=@0 and cId=@1 and cId in (select cId from z_course where companyId=@2)", cwId, cId, companyId);
        }

        /// <summary>table 0 the course, table 1 its comments (ccId, uId, uRealName, uImgMin, ccContent, ccDateTime), newest first.</summary>
        public static DataSet getCourseCommentByAll(int cId)
        {
            // The left join keeps comments whose user row is gone; their uImgMin is null.
            return DbHelper.Query("select * from z_course where cId=@0; "
                + "select cc.*, u.uImgMin from z_courseComment cc left join z_userinfo u on u.uId=cc.uId where cc.cId=@0 order by cc.ccId desc", cId);
        }

        /// <summary>发表评论</summary>
        public static int addCourseComment(int cId, int companyId, int uId, string uRealName, string content, string date)
        {
            // date must parse, or DateTime.Parse throws before anything is inserted.
            return DbHelper.Execute("insert into z_courseComment (cId, companyId, uId, uRealName, ccContent, ccDateTime) values (@0, @1, @2, @3, @4, @5)",
                cId, companyId, uId, uRealName, content, DateTime.Parse(date));
        }

        /// <summary>删除评论</summary>
        public static int deleteCourseComment(int ccId, int companyId)
        {
            // The company is matched on the comment's own companyId column.
            return DbHelper.Execute("delete from z_courseComment where ccId=@0 and companyId=@1", ccId, companyId);
        }

        /// <summary>最新课程: the newest open courses the user is assigned to or teaches (cId, cName, uId, uRealName, cStartTime, cEndTime).</summary>
        public static DataSet getNewCourse(int uId)
        {
            // The or covers both courses the user teaches (z_course.uId) and those assigned to
            // him. limit 10 returns at most ten, highest cId first.
            return DbHelper.Query("select cId, cName, uId, uRealName, cStartTime, cEndTime from z_course where cClose=0 and (uId=@0 or cId in (select cId from z_courseAssign where uId=@0)) order by cId desc limit 10", uId);
        }
    }
}
