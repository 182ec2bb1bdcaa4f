using System.Data;

namespace Selvania.Common
{
    /// <summary>
    /// 厨房打印队列 (local_print_log) 所在的数据库; 与本地数据库为同一文件
    /// </summary>
    public static class LANServerHelper
    {
        /// <summary>
        /// 执行 SQL, 返回影响行数; 出错时返回 -1
        /// </summary>
        public static int ExecuteNonQuery(string sql, CommandType type)
        {
            return SQLiteHelper.ExecuteNonQuery(sql, type);
        }

        /// <summary>
        /// 查询, 返回 DataTable; 出错时返回 null
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, CommandType type)
        {
            return SQLiteHelper.ExecuteDataTable(sql, type);
        }
    }
}
