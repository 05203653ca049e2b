using System;
using System.IO;
using Mono.Data.Sqlite;

namespace studyDAT.lib
{
    /// <summary>
    /// 数据库连接: the site's SQLite file App_Data/study.db, made from App_Data/schema.sql when it is absent.
    /// </summary>
    public static class SqliteDb
    {
        private static readonly object locker = new object();

        /// <summary>
        /// The folder that holds study.db and schema.sql; the site's App_Data (the site is its application's base folder) unless set.
        /// </summary>
        public static string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");

        public static SqliteConnection Open()
        {
            string file = Path.Combine(DataDir, "study.db");
            lock (locker)
            {
                if (!File.Exists(file))
                {
                    string schema = File.ReadAllText(Path.Combine(DataDir, "schema.sql"));
                    using (SqliteConnection create = new SqliteConnection("Data Source=" + file + ";Version=3"))
                    using (SqliteCommand cmd = new SqliteCommand(schema, create))
                    {
                        create.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            SqliteConnection conn = new SqliteConnection("Data Source=" + file + ";Version=3;Pooling=False");
            conn.Open();
            using (SqliteCommand busy = new SqliteCommand("PRAGMA busy_timeout=5000", conn)) busy.ExecuteNonQuery();
            return conn;
        }
    }
}
