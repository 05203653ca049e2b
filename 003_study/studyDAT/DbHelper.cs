using System;
using System.Data;
using Mono.Data.Sqlite;
using studyDAT.lib;

namespace studyDAT
{
    /// <summary>
    /// 数据访问: runs SQL on the site's database. Values go in as parameters @0, @1, ... in the order given;
    /// a DateTime is stored as text "yyyy-MM-dd HH:mm:ss", which DateTime.Parse reads back and which sorts by time.
    /// </summary>
    public static class DbHelper
    {
        private static SqliteCommand command(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                object v = values[i];
                if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss");
                cmd.Parameters.Add(new SqliteParameter("@" + i, v ?? DBNull.Value));
            }
            return cmd;
        }

        /// <summary>查询: every result set of the SQL, one table each.</summary>
        public static DataSet Query(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            using (SqliteConnection conn = SqliteDb.Open())
            using (SqliteCommand cmd = command(conn, sql, values))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        /// <summary>查询: the first result set.</summary>
        public static DataTable Table(string sql, params object[] values)
        {
            DataSet ds = Query(sql, values);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>增删改: the number of rows changed.</summary>
        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = SqliteDb.Open())
            using (SqliteCommand cmd = command(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>the first column of the first row, or null.</summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (SqliteConnection conn = SqliteDb.Open())
            using (SqliteCommand cmd = command(conn, sql, values))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>the first column of the first row as a number, 0 when there is none.</summary>
        public static int ScalarInt(string sql, params object[] values)
        {
            object o = Scalar(sql, values);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>插入: runs the insert and gives the new row's id.</summary>
        public static int Insert(string sql, params object[] values)
        {
            return ScalarInt(sql + "; select last_insert_rowid();", values);
        }

        /// <summary>
        /// 分页: page <paramref name="index"/> (from 0) of <paramref name="size"/> rows of the query, ordered by
        /// <paramref name="orderBy"/>; <paramref name="rows"/> gets the number of rows in all.
        /// </summary>
        public static DataTable Page(string sql, string orderBy, int index, int size, out int rows, params object[] values)
        {
            rows = ScalarInt("select count(*) from (" + sql + ")", values);
            return Table(sql + " order by " + orderBy + " limit " + size + " offset " + (index * size), values);
        }
    }
}
