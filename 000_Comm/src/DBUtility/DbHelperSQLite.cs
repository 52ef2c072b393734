/*
 * Thin static wrapper over a local SQLite database. The connection string is worked out once,
 * lazily, on first use: it picks the database file, creates its folder and, if the file did not
 * exist yet, runs schema.sql from the program folder against it. Every public method then opens
 * its own connection, runs one command built by Prepare and disposes everything before returning,
 * so no connection or transaction is held between calls.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DBUtility
{
    /// <summary>
    /// 本地 SQLite 数据库访问。库文件不存在时按程序目录下的 schema.sql 建表。
    /// 库文件位置取配置项 LocalDb（相对路径以程序目录为根），缺省为 我的文档\Solnebex\TeacherTerminal.db
    /// </summary>
    public static class DbHelperSQLite
    {
        /// <summary>
        /// Serialises first-use setup so two threads cannot both find the file missing and both run
        /// the schema.
        /// </summary>
        private static readonly object initLock = new object();
        private static string connectionString;

        private static string ConnectionString
        {
            get
            {
                lock (initLock)
                {
                    if (connectionString == null)
                    {
                        string file = ConfigurationManager.AppSettings["LocalDb"];
                        // A relative LocalDb value such as "data\t.db" resolves under the program
                        // folder. Path.Combine returns an absolute LocalDb value unchanged.
                        file = string.IsNullOrEmpty(file)
                            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Solnebex", "TeacherTerminal.db")
                            : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
                        // This must be checked before any connection opens, because opening a
                        // SQLite connection creates an empty file.
                        bool isNew = !File.Exists(file);
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        // BusyTimeout makes a command wait up to 5 seconds for a lock held by
                        // another connection before it fails.
                        string cs = "Data Source=" + file + ";BusyTimeout=5000";
                        if (isNew)
                        {
                            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
                            using (var conn = new SQLiteConnection(cs))
                            {
                                conn.Open();
                                using (var cmd = new SQLiteCommand(schema, conn))
                                {
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        // The string is assigned only after schema setup has finished, so no
                        // caller gets a connection string before the tables exist. An exception in
                        // setup leaves it unassigned.
                        connectionString = cs;
                    }
                    return connectionString;
                }
            }
        }

        /// <summary>
        /// Opens the connection it is given, so callers pass a new, unopened one. Null parameter
        /// values are replaced with DBNull on the caller's own parameter objects, so they are
        /// stored as SQL NULL.
        /// </summary>
        private static SQLiteCommand Prepare(SQLiteConnection conn, string sql, SQLiteParameter[] cmdParms)
        {
            conn.Open();
            var cmd = new SQLiteCommand(sql, conn);
            if (cmdParms != null)
            {
                foreach (SQLiteParameter p in cmdParms)
                {
                    if (p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public static int ExecuteSql(string sql)
        {
            return ExecuteSql(sql, null);
        }

        /// <summary>
        /// Returns the number of rows changed, as reported by ExecuteNonQuery.
        /// </summary>
        public static int ExecuteSql(string sql, params SQLiteParameter[] cmdParms)
        {
            using (var conn = new SQLiteConnection(ConnectionString))
            using (var cmd = Prepare(conn, sql, cmdParms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 多条以分号分隔的语句在一个事务里执行
        /// </summary>
        public static int ExecuteSqlTransaction(string sql)
        {
            // Prepare has already opened the connection, which BeginTransaction requires. The
            // command is therefore created first and attached to the transaction afterwards.
            using (var conn = new SQLiteConnection(ConnectionString))
            using (var cmd = Prepare(conn, sql, null))
            using (var tx = conn.BeginTransaction())
            {
                cmd.Transaction = tx;
                int rows = cmd.ExecuteNonQuery();
                // If any statement throws, Commit is never reached, and disposing the uncommitted
                // transaction rolls everything back.
                tx.Commit();
                return rows;
            }
        }

        public static object GetSingle(string sql)
        {
            return GetSingle(sql, null);
        }

        public static object GetSingle(string sql, params SQLiteParameter[] cmdParms)
        {
            using (var conn = new SQLiteConnection(ConnectionString))
            using (var cmd = Prepare(conn, sql, cmdParms))
            {
                object obj = cmd.ExecuteScalar();
                // No row and a NULL value both come back as null.
                return (obj == null || obj == DBNull.Value) ? null : obj;
            }
        }

        public static bool Exists(string sql, params SQLiteParameter[] cmdParms)
        {
            object obj = GetSingle(sql, cmdParms);
            // Intended for COUNT-style queries: a null result and a result of 0 both give false.
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        public static int GetMaxID(string fieldName, string tableName)
        {
            // On an empty table, max() is NULL and NULL+1 stays NULL, so the method returns 1. If
            // the current maximum is 41, it returns 42.
            object obj = GetSingle("select max(" + fieldName + ")+1 from " + tableName);
            return obj == null ? 1 : Convert.ToInt32(obj);
        }

        public static DataSet Query(string sql)
        {
            return Query(sql, null);
        }

        public static DataSet Query(string sql, params SQLiteParameter[] cmdParms)
        {
            using (var conn = new SQLiteConnection(ConnectionString))
            using (var cmd = Prepare(conn, sql, cmdParms))
            using (var da = new SQLiteDataAdapter(cmd))
            {
                var ds = new DataSet();
                da.Fill(ds, "ds");
                // Detaches the parameter objects from this command so the caller can add them to
                // another one.
                cmd.Parameters.Clear();
                return ds;
            }
        }
    }
}
