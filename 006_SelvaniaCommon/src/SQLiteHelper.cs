/*
 * Runs SQL text or a stored command against the local SQLite database, taking a new connection
 * from DataBase.CreateConnection for each call and disposing of it afterwards. A failure is logged
 * together with the SQL that caused it and turned into a return value instead of an exception: -1
 * for ExecuteNonQuery and null for ExecuteDataTable.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Selvania.Model.Map;

namespace Selvania.Common
{
    /// <summary>
    /// 本地 SQLite 数据库 (与 DataBase 同一文件)
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// 执行 SQL, 返回影响行数; 出错时返回 -1
        /// </summary>
        public static int ExecuteNonQuery(string sql, CommandType type)
        {
            try
            {
                using (var conn = DataBase.CreateConnection())
                using (var cmd = new SQLiteCommand(sql, conn) { CommandType = type })
                {
                    // A statement that matches no rows returns 0, which is different from the -1
                    // that the catch returns on error.
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message + Environment.NewLine + sql, ex);
                return -1;
            }
        }

        /// <summary>
        /// 查询, 返回 DataTable; 出错时返回 null
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, CommandType type)
        {
            try
            {
                using (var conn = DataBase.CreateConnection())
                using (var cmd = new SQLiteCommand(sql, conn) { CommandType = type })
                using (var adapter = new SQLiteDataAdapter(cmd))
                {
                    var table = new DataTable();
                    // Fill takes the columns from the result. A query with no rows still returns
                    // an empty table, so a null return means only that an error occurred.
                    adapter.Fill(table);
                    return table;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message + Environment.NewLine + sql, ex);
                return null;
            }
        }
    }
}
