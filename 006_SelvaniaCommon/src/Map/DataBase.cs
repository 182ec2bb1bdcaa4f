/*
 * Maps model classes to SQLite tables by reflection. The table is the class name, the columns are
 * the class's public read-write properties of simple types, and OfflineId is the key. One
 * connection is opened in the constructor and shared by Set, Add, Update and Delete until Dispose.
 * Writes pass each value through ToDb, which stores enums and bools as integers and dates and
 * Guids as text. Set reads each row back through FromDb, which undoes those conversions for the
 * property type. Set loads the whole table at once.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Selvania.Model;

namespace Selvania.Model.Map
{
    /// <summary>
    /// 本地 SQLite 数据库: 表名为实体类名, 列为实体属性, 主键 OfflineId
    /// </summary>
    public class DataBase : IDisposable
    {
        /// <summary>
        /// 数据库文件路径, 默认为程序目录下的 Selvania.db
        /// </summary>
        public static string FilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Selvania.db");

        /// <summary>
        /// Name of the key property. Add and Update leave it out of the written columns, and Update
        /// and Delete match rows on it.
        /// </summary>
        private const string KeyName = nameof(IDBModelBase.OfflineId);
        private readonly SQLiteConnection _connection;

        public DataBase()
        {
            // The connection stays open for the object's lifetime, so wrap the instance in using
            // so that Dispose releases it.
            _connection = CreateConnection();
        }

        /// <summary>
        /// 打开到 FilePath 的连接
        /// </summary>
        public static SQLiteConnection CreateConnection()
        {
            // Reads FilePath at call time, so changing FilePath only affects connections created
            // afterwards. The returned connection is already open and belongs to the caller.
            var builder = new SQLiteConnectionStringBuilder { DataSource = FilePath };
            var conn = new SQLiteConnection(builder.ToString());
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 读取表中全部行
        /// </summary>
        public IQueryable<T> Set<T>() where T : IDBModelBase, new()
        {
            // The lookup ignores case, so a column named offlineid still fills OfflineId.
            var props = Columns<T>().ToDictionary(q => q.Name, StringComparer.OrdinalIgnoreCase);
            var list = new List<T>();
            using (var cmd = new SQLiteCommand("SELECT * FROM [" + typeof(T).Name + "]", _connection))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var entity = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo prop;
                        // Columns without a matching property are skipped. Properties without a
                        // column keep the value that new T() gave them.
                        if (!props.TryGetValue(reader.GetName(i), out prop)) continue;
                        prop.SetValue(entity, FromDb(reader.GetValue(i), prop.PropertyType));
                    }
                    list.Add(entity);
                }
            }
            // The rows are already in a list, so LINQ applied to this IQueryable runs in memory,
            // not as SQL.
            return list.AsQueryable();
        }

        /// <summary>
        /// 新增, 返回影响行数; 成功后填入 OfflineId
        /// </summary>
        public int Add<T>(T entity) where T : IDBModelBase
        {
            // Every simple property except OfflineId becomes a column and a parameter with the
            // same name, e.g. [Name] with @Name.
            var cols = Columns<T>().Where(q => q.Name != KeyName).ToList();
            var sql = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", typeof(T).Name,
                string.Join(",", cols.Select(q => "[" + q.Name + "]")), string.Join(",", cols.Select(q => "@" + q.Name)));
            using (var cmd = new SQLiteCommand(sql, _connection))
            {
                AddParameters(cmd, cols, entity);
                var count = cmd.ExecuteNonQuery();
                // LastInsertRowId is the rowid of the latest insert on this connection, cast to
                // int. When no row was inserted, the entity's key is left unchanged.
                if (count > 0) entity.OfflineId = (int)_connection.LastInsertRowId;
                return count;
            }
        }

        /// <summary>
        /// 按 OfflineId 修改, 返回影响行数
        /// </summary>
        public int Update<T>(T entity) where T : IDBModelBase
        {
            var cols = Columns<T>().Where(q => q.Name != KeyName).ToList();
            // Builds SET [A] = @A for every non-key column, so every such column is overwritten,
            // including columns whose property holds null or a default.
            var sql = string.Format("UPDATE [{0}] SET {1} WHERE [{2}] = @{2}", typeof(T).Name,
                string.Join(",", cols.Select(q => "[" + q.Name + "] = @" + q.Name)), KeyName);
            using (var cmd = new SQLiteCommand(sql, _connection))
            {
                AddParameters(cmd, cols, entity);
                cmd.Parameters.AddWithValue("@" + KeyName, entity.OfflineId);
                // Returns 0 when no row has this OfflineId. No row is inserted in that case.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 按 OfflineId 删除, 返回影响行数
        /// </summary>
        public int Delete<T>(T entity) where T : IDBModelBase
        {
            // Only OfflineId is used; the entity's other property values do not matter here.
            var sql = string.Format("DELETE FROM [{0}] WHERE [{1}] = @{1}", typeof(T).Name, KeyName);
            using (var cmd = new SQLiteCommand(sql, _connection))
            {
                cmd.Parameters.AddWithValue("@" + KeyName, entity.OfflineId);
                return cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }

        /// <summary>
        /// 可存入数据库的属性 (简单类型)
        /// </summary>
        private static IEnumerable<PropertyInfo> Columns<T>()
        {
            // Skips indexers, get-only and set-only properties, and properties of complex types
            // such as lists or other entities.
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(q => q.CanRead && q.CanWrite && q.GetIndexParameters().Length == 0 && IsSimple(q.PropertyType));
        }

        private static bool IsSimple(Type type)
        {
            // Unwraps Nullable, so int? and DateTime? count as simple whenever int and DateTime
            // do.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }

        private static void AddParameters(SQLiteCommand cmd, IEnumerable<PropertyInfo> cols, object entity)
        {
            foreach (var col in cols)
            {
                cmd.Parameters.AddWithValue("@" + col.Name, ToDb(col.GetValue(entity)));
            }
        }

        /// <summary>
        /// Examples: an enum becomes its Int64 value, true becomes 1L, a Guid becomes its text and
        /// null becomes DBNull.Value. Strings, numbers and byte arrays pass through unchanged.
        /// </summary>
        private static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Enum) return Convert.ToInt64(value);
            if (value is bool) return (bool)value ? 1L : 0L;
            // Written as invariant text, with trailing zeros of the fractional seconds dropped.
            // DateTimeKind is not part of the text, so FromDb parses the value back without it.
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            // A decimal is sent as a double, and FromDb converts the stored number back through
            // Convert.ChangeType.
            if (value is decimal) return Convert.ToDouble(value);
            if (value is Guid) return value.ToString();
            return value;
        }

        private static object FromDb(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            // Values already of the target type, such as strings or byte arrays, are returned as
            // they are.
            if (target.IsInstanceOfType(value)) return value;
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value));
            // A string counts as true when it is "1"; any other string goes through bool.Parse. A
            // number counts as true when it is nonzero.
            if (target == typeof(bool)) return value is string ? ((string)value == "1" || bool.Parse((string)value)) : Convert.ToInt64(value) != 0;
            if (target == typeof(DateTime)) return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (target == typeof(Guid)) return Guid.Parse(value.ToString());
            // Handles numeric narrowing, e.g. an Int64 read from an integer column becomes an int
            // for an int property. A failed conversion throws, and Set does not catch it.
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
