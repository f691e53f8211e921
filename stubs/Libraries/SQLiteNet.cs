// Stand-in for the SQLite.Net-PCL and SQLiteNetExtensions libraries: a connection and relationship helpers handing on to sqlite-net-pcl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SQLiteNetExtensions.Attributes;

namespace SQLite.Net.Interop
{
    public interface ISQLitePlatform { }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroid : SQLite.Net.Interop.ISQLitePlatform { }
}

namespace SQLite.Net.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute { }

    // Not a column: sqlite-net honours subclasses of its IgnoreAttribute.
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreAttribute : SQLite.IgnoreAttribute { }
}

namespace SQLite.Net
{
    using SQLite.Net.Interop;

    public class SQLiteConnection : IDisposable
    {
        readonly SQLite.SQLiteConnection inner;

        public SQLiteConnection(ISQLitePlatform platform, string databasePath)
        {
            // The platform argument is ignored, and sqlite-net opens the database file by itself.
            inner = new SQLite.SQLiteConnection(databasePath);
        }

        // sqlite-net takes a primary key only from its own attribute, so the column carrying
        // SQLite.Net's [PrimaryKey] is marked as the key in sqlite-net's mapping here.
        internal TableMapping Map(Type type)
        {
            TableMapping map = inner.GetMapping(type);
            if (map.PK != null) return map;
            TableMapping.Column key = map.Columns.FirstOrDefault(c =>
                c.PropertyInfo != null && c.PropertyInfo.IsDefined(typeof(SQLite.Net.Attributes.PrimaryKeyAttribute), true));
            if (key == null) return map;
            SetPrivate(key, nameof(TableMapping.Column.IsPK), true);
            SetPrivate(key, nameof(TableMapping.Column.IsNullable), false);
            SetPrivate(map, nameof(TableMapping.PK), key);
            SetPrivate(map, nameof(TableMapping.GetByPrimaryKeySql),
                string.Format("select * from \"{0}\" where \"{1}\" = ?", map.TableName, key.Name));
            return map;
        }

        static void SetPrivate(object target, string property, object value)
        {
            PropertyInfo info = target.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            MethodInfo setter = info?.GetSetMethod(true)
                ?? throw new MissingMemberException(target.GetType().FullName, property);
            setter.Invoke(target, new[] { value });
        }

        public int CreateTable<T>()
        {
            Map(typeof(T));
            return (int)inner.CreateTable<T>();
        }

        public int Insert(object obj)
        {
            if (obj == null) return 0;
            return inner.Insert(obj, Map(obj.GetType()).MappedType);
        }

        public int InsertOrReplace(object obj)
        {
            if (obj == null) return 0;
            return inner.InsertOrReplace(obj, Map(obj.GetType()).MappedType);
        }

        public int InsertOrReplaceAll(IEnumerable objects)
        {
            if (objects == null) throw new ArgumentNullException(nameof(objects));
            int count = 0;
            inner.RunInTransaction(() =>
            {
                foreach (object obj in objects) count += InsertOrReplace(obj);
            });
            return count;
        }

        public int Update(object obj)
        {
            if (obj == null) return 0;
            return inner.Update(obj, Map(obj.GetType()).MappedType);
        }

        public int Delete<T>(object primaryKey)
        {
            Map(typeof(T));
            return inner.Delete<T>(primaryKey);
        }

        public TableQuery<T> Table<T>() where T : new()
        {
            Map(typeof(T));
            return inner.Table<T>();
        }

        internal List<object> QueryWhere(Type type, string column, object value)
        {
            TableMapping map = Map(type);
            return inner.Query(map, string.Format("select * from \"{0}\" where \"{1}\" = ?", map.TableName, column), value);
        }

        public void Dispose() => inner.Dispose();
    }
}

namespace SQLiteNetExtensions.Attributes
{
    // Relationship properties are not columns: sqlite-net honours subclasses of its IgnoreAttribute.
    [AttributeUsage(AttributeTargets.Property)]
    public class OneToManyAttribute : SQLite.IgnoreAttribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class ManyToOneAttribute : SQLite.IgnoreAttribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : Attribute
    {
        public ForeignKeyAttribute(Type foreignType) { ForeignType = foreignType; }

        public Type ForeignType { get; }
    }
}

namespace SQLiteNetExtensions.Extensions
{
    using SQLite.Net;

    public static class RelationExtensions
    {
        /// <summary>
        /// There is no recursive option, unlike SQLiteNetExtensions: the rows loaded as children or
        /// parents get none of their own relations filled.
        /// </summary>
        public static List<T> GetAllWithChildren<T>(this SQLiteConnection conn, Expression<Func<T, bool>> filter = null) where T : new()
        {
            var query = conn.Table<T>();
            List<T> rows = (filter == null ? query : query.Where(filter)).ToList();
            foreach (T row in rows) Relations.Load(conn, row);
            return rows;
        }

        public static void UpdateWithChildren(this SQLiteConnection conn, object element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            Relations.Save(conn, element);
        }
    }

    static class Relations
    {
        static object KeyOf(SQLiteConnection conn, object element)
        {
            SQLite.TableMapping.Column pk = conn.Map(element.GetType()).PK
                ?? throw new InvalidOperationException(element.GetType().Name + " has no [PrimaryKey]");
            return pk.GetValue(element);
        }

        /// <summary>
        /// Only List&lt;T&gt; is accepted here, whereas SQLiteNetExtensions also takes arrays for
        /// [OneToMany].
        /// </summary>
        static Type ListItemType(PropertyInfo property)
        {
            Type type = property.PropertyType;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
            throw new NotSupportedException("[OneToMany] needs a List<T> property: " + property.Name);
        }

        // The property of childType that holds the key of a parentType row.
        static PropertyInfo ForeignKeyTo(Type childType, Type parentType)
        {
            return childType.GetProperties().FirstOrDefault(p =>
                       p.GetCustomAttribute<ForeignKeyAttribute>()?.ForeignType == parentType)
                   ?? throw new InvalidOperationException(childType.Name + " has no [ForeignKey(typeof(" + parentType.Name + "))]");
        }

        static IEnumerable<PropertyInfo> With<TAttribute>(Type type) where TAttribute : Attribute
            => type.GetProperties().Where(p => p.IsDefined(typeof(TAttribute), true));

        public static void Load(SQLiteConnection conn, object element)
        {
            Type type = element.GetType();
            foreach (PropertyInfo property in With<OneToManyAttribute>(type))
            {
                Type childType = ListItemType(property);
                PropertyInfo foreignKey = ForeignKeyTo(childType, type);
                string column = conn.Map(childType).FindColumnWithPropertyName(foreignKey.Name).Name;
                IList children = (IList)Activator.CreateInstance(property.PropertyType);
                PropertyInfo[] backReferences = With<ManyToOneAttribute>(childType).Where(p => p.PropertyType == type).ToArray();
                foreach (object child in conn.QueryWhere(childType, column, KeyOf(conn, element)))
                {
                    foreach (PropertyInfo back in backReferences) back.SetValue(child, element);
                    children.Add(child);
                }
                property.SetValue(element, children);
            }
            foreach (PropertyInfo property in With<ManyToOneAttribute>(type))
            {
                PropertyInfo foreignKey = ForeignKeyTo(type, property.PropertyType);
                object key = foreignKey.GetValue(element);
                if (key == null) { property.SetValue(element, null); continue; }
                SQLite.TableMapping parentMap = conn.Map(property.PropertyType);
                object parent = conn.QueryWhere(property.PropertyType, parentMap.PK.Name, key).FirstOrDefault();
                property.SetValue(element, parent);
            }
        }

        public static void Save(SQLiteConnection conn, object element)
        {
            Type type = element.GetType();
            foreach (PropertyInfo property in With<ManyToOneAttribute>(type))
            {
                object parent = property.GetValue(element);
                if (parent != null) ForeignKeyTo(type, property.PropertyType).SetValue(element, KeyOf(conn, parent));
            }
            conn.Update(element);
            // SQLiteNetExtensions' UpdateWithChildren writes only the foreign keys of the related
            // rows. Here each child is written whole with InsertOrReplace, which also inserts
            // children that were not yet stored, and a child dropped from the list keeps its old
            // foreign key in the table.
            foreach (PropertyInfo property in With<OneToManyAttribute>(type))
            {
                var children = (IList)property.GetValue(element);
                if (children == null) continue;
                PropertyInfo foreignKey = ForeignKeyTo(ListItemType(property), type);
                object key = KeyOf(conn, element);
                foreach (object child in children)
                {
                    foreignKey.SetValue(child, key);
                    conn.InsertOrReplace(child);
                }
            }
        }
    }
}
