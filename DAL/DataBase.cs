/*
 * Runs SQL text against the SQLite database named by the static ConnectionString, opening a new
 * connection on each call and disposing it before the call returns. GetDataTable and AspPager read
 * rows through the private Fill helper, GetDataSet wraps one such table, ExecuteCmd returns the
 * affected-row count and ExecuteRead converts a scalar to int. ConnectionString is shared by every
 * instance, so it must be set before the first call, and changing it redirects all later calls.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;
using Wuqi.Webdiyer;

namespace DAL
{
    //数据访问层: SQLite, 每次调用打开并关闭自己的连接
    public class DataBase
    {
        /// <summary>
        /// 数据库连接, 调用之前设置
        /// </summary>
        public static string ConnectionString = "Data Source=anomaly.db";

        /// <summary>
        /// 查询, 返回DataTable
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            using (SqliteConnection Conn = new SqliteConnection(ConnectionString))
            {
                // Fill loads every row before the using block disposes the connection, so the
                // returned table no longer depends on the database.
                return Fill(new SqliteCommand(sql, Conn));
            }
        }

        /// <summary>
        /// 查询, 返回DataSet
        /// </summary>
        public DataSet GetDataSet(string sql)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(GetDataTable(sql));
            return ds;
        }

        /// <summary>
        /// 执行增删改, 返回影响的行数
        /// </summary>
        public int ExecuteCmd(string sql)
        {
            using (SqliteConnection Conn = new SqliteConnection(ConnectionString))
            {
                Conn.Open();
                // Program and DbTest pass the whole schema script here as one command text.
                return new SqliteCommand(sql, Conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行select count(*), 返回总数
        /// </summary>
        public int ExecuteRead(string sql)
        {
            using (SqliteConnection Conn = new SqliteConnection(ConnectionString))
            {
                Conn.Open();
                // SQLite returns count(*) as a 64-bit integer, which Convert.ToInt32 narrows to
                // int.
                return Convert.ToInt32(new SqliteCommand(sql, Conn).ExecuteScalar());
            }
        }

        /// <summary>
        /// 分页: 第CurrentPageIndex页(从1开始), 每页PageSize行, 表名为table
        /// </summary>
        public DataSet AspPager(AspNetPager Pager, string sql, string table)
        {
            using (SqliteConnection Conn = new SqliteConnection(ConnectionString))
            {
                // The limit/offset clause is appended to the caller's text, so that text must not
                // already end in its own limit clause or a semicolon.
                SqliteCommand Cmd = new SqliteCommand(sql + " limit @PageSize offset @Start", Conn);
                Cmd.Parameters.AddWithValue("@PageSize", Pager.PageSize);
                // The page index is 1-based. For example, PageSize 10 and CurrentPageIndex 3 give
                // an offset of 20, so rows 21 to 30 are returned.
                Cmd.Parameters.AddWithValue("@Start", (Pager.CurrentPageIndex - 1) * Pager.PageSize);
                DataTable dt = Fill(Cmd);
                // Only this method names its table, using the caller's table argument.
                dt.TableName = table;
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                return ds;
            }
        }

        private static DataTable Fill(SqliteCommand Cmd)
        {
            // Fill opens the connection itself, so callers pass a command whose connection is
            // still closed and dispose that connection themselves.
            Cmd.Connection.Open();
            DataTable dt = new DataTable();
            using (SqliteDataReader Reader = Cmd.ExecuteReader())
            {
                dt.Load(Reader);
            }
            return dt;
        }
    }
}
