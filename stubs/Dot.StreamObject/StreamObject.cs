// Stand-in for Dot.StreamObject, the data layer the screen was written against, which is not here.
// Entities map their properties onto SQLite tables (through Mono.Data.Sqlite) with AttributeMapping;
// a table's key columns come from the database. Values always go as parameters, and a column name
// reaches SQL only after it matched a mapped column.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	public class EntityObject
	{
		public bool Verified { get; set; }
		internal object[] ReadKey;   // the key the row was read with, so an update finds it again
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; } = "";
		public string ColumnName { get; set; } = "";
		public string Name { get; set; } = "";

		/// <summary>Turns "COLUMN" or "TABLE.COLUMN" into a mapped "TABLE.COLUMN", else throws.</summary>
		internal static string Resolve(IEnumerable<AttributeMapping> maps, string column)
		{
			string[] parts = column.Split('.');
			string table = parts.Length > 1 ? parts[0] : null, name = parts[parts.Length - 1];
			AttributeMapping map = maps.FirstOrDefault(m => m.ColumnName.Equals(name, StringComparison.OrdinalIgnoreCase)
				&& (table == null || m.TableName.Equals(table, StringComparison.OrdinalIgnoreCase)));
			if (map == null || parts.Length > 2) throw new ArgumentException("Unknown column: " + column);
			return map.TableName + "." + map.ColumnName;
		}
	}

	public class LogisticException : Exception
	{
		public string Name { get; }
		public string Logistic { get; }
		public string Refx { get; }
		public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic + " " + refx)
		{
			Name = name; Logistic = logistic; Refx = refx;
		}
	}

	/// <summary>A statement with the values of its parameters @p0, @p1, ...</summary>
	public class SQLText
	{
		public string Text = "";
		public List<object> Values = new List<object>();
		public static implicit operator SQLText(string text) { return new SQLText { Text = text }; }
	}

	/// <summary>Terms AND-ed; the groups under it OR-ed together, and that AND-ed with the terms.</summary>
	public class Condition
	{
		readonly List<string[]> terms = new List<string[]>();
		readonly List<object> values = new List<object>();
		readonly List<Condition> groups = new List<Condition>();

		public Condition NewCondition() { Condition group = new Condition(); groups.Add(group); return group; }
		public void Equals(string column, object value) { Add(column, "=", value); }
		public void GreaterThan(string column, object value) { Add(column, ">", value); }
		public void LessThan(string column, object value) { Add(column, "<", value); }
		/// <summary>Text search: the column holds the value anywhere, in any case.</summary>
		public void Expression(string column, string value) { Add(column, "LIKE", "%" + value + "%"); }

		void Add(string column, string op, object value)
		{
			if (string.IsNullOrEmpty(column)) return;
			terms.Add(new[] { column, op });
			values.Add(value);
		}

		internal string Sql(IEnumerable<AttributeMapping> maps, List<object> parameters)
		{
			List<string> parts = new List<string>();
			for (int i = 0; i < terms.Count; i++)
			{
				parts.Add(AttributeMapping.Resolve(maps, terms[i][0]) + " " + terms[i][1] + " @p" + parameters.Count);
				parameters.Add(values[i]);
			}
			List<string> ors = groups.Select(g => g.Sql(maps, parameters)).Where(s => s != "").ToList();
			if (ors.Count > 0) parts.Add("(" + string.Join(" OR ", ors) + ")");
			return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		internal readonly Type Type;
		internal readonly Condition Root = new Condition();
		internal readonly List<KeyValuePair<string, bool>> Order = new List<KeyValuePair<string, bool>>();
		/// <summary>Rows at most; 0 reads every match.</summary>
		public int Top { get; set; }

		public CriteriaRetrieve(Type type) { Type = type; }
		public Condition NewCondition() { return Root; }
		public void OrderBy(string column, bool ascending) { Order.Add(new KeyValuePair<string, bool>(column, ascending)); }
	}

	public class StreamContext
	{
		readonly string file;
		SqliteConnection connection;
		SqliteTransaction transaction;

		public StreamContext(string DbName) { file = DbName; }

		/// <summary>A writeable context holds one connection and one transaction until Commit or RollBack;
		/// any other opens a connection for each statement.</summary>
		public bool Writeable
		{
			get { return connection != null; }
			set
			{
				if (!value || connection != null) return;
				connection = Open();
				transaction = connection.BeginTransaction();
			}
		}
		public void Commit() { transaction.Commit(); transaction = connection.BeginTransaction(); }
		public void RollBack() { transaction.Rollback(); transaction = connection.BeginTransaction(); }
		public void Close()
		{
			if (connection != null) connection.Dispose();   // drops what was not committed
			connection = null;
		}

		SqliteConnection Open()
		{
			SqliteConnection open = new SqliteConnection("Data Source=" + file);
			open.Open();
			return open;
		}

		/// <summary>Runs one statement; its rows, and their column names into names when given.</summary>
		public List<object[]> Query(string sql, IList<object> values, List<string> names = null)
		{
			SqliteConnection open = connection ?? Open();
			try
			{
				using (SqliteCommand command = new SqliteCommand(sql, open, transaction))
				{
					for (int i = 0; i < values.Count; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
					using (SqliteDataReader reader = command.ExecuteReader())
					{
						List<object[]> rows = new List<object[]>();
						for (int i = 0; names != null && i < reader.FieldCount; i++) names.Add(reader.GetName(i));
						while (reader.Read())
						{
							object[] row = new object[reader.FieldCount];
							reader.GetValues(row);
							rows.Add(row);
						}
						return rows;
					}
				}
			}
			finally
			{
				if (open != connection) open.Dispose();
			}
		}

		public List<string> KeyColumns(string table)
		{
			return Query("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", new object[0])
				.Where(r => Convert.ToInt32(r[5]) > 0).OrderBy(r => Convert.ToInt32(r[5])).Select(r => (string)r[1]).ToList();
		}

		static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mapping(Type type)
		{
			return type.GetProperties().Select(p => new KeyValuePair<PropertyInfo, AttributeMapping>(p, p.GetCustomAttribute<AttributeMapping>()))
				.Where(p => p.Value != null).ToList();
		}

		static string Table(Type type) { return Mapping(type)[0].Value.TableName; }

		object[] Key(EntityObject entity, List<string> keys = null)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> map = Mapping(entity.GetType());
			return (keys ?? KeyColumns(Table(entity.GetType()))).Select(k => map.First(m => m.Value.ColumnName == k).Key.GetValue(entity)).ToArray();
		}

		string KeyWhere(Type type, int first)
		{
			return string.Join(" AND ", KeyColumns(Table(type)).Select((k, i) => k + " = @p" + (first + i)));
		}

		List<EntityObject> Retrieve(CriteriaRetrieve criteria)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> map = Mapping(criteria.Type);
			List<AttributeMapping> maps = map.Select(m => m.Value).ToList();
			List<object> parameters = new List<object>();
			string where = criteria.Root.Sql(maps, parameters);
			// rows that tie on the given order follow the table's key, in the direction of the first order
			List<string> keys = KeyColumns(Table(criteria.Type));
			IEnumerable<KeyValuePair<string, bool>> ties = keys.Select(k => new KeyValuePair<string, bool>(k, criteria.Order.FirstOrDefault().Value));
			string sql = "SELECT " + string.Join(", ", maps.Select(m => m.ColumnName)) + " FROM " + Table(criteria.Type)
				+ (where == "" ? "" : " WHERE " + where)
				+ (criteria.Order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", criteria.Order.Concat(ties).Select(o => AttributeMapping.Resolve(maps, o.Key) + (o.Value ? " ASC" : " DESC"))))
				+ (criteria.Top > 0 ? " LIMIT " + criteria.Top : "");
			List<EntityObject> entities = new List<EntityObject>();
			foreach (object[] row in Query(sql, parameters))
			{
				EntityObject entity = (EntityObject)Activator.CreateInstance(criteria.Type);
				for (int i = 0; i < map.Count; i++)
				{
					if (row[i] is DBNull) continue;
					map[i].Key.SetValue(entity, Convert.ChangeType(row[i], map[i].Key.PropertyType, CultureInfo.InvariantCulture));
				}
				entity.ReadKey = Key(entity, keys);
				entity.Verified = true;
				entities.Add(entity);
			}
			return entities;
		}

		/// <summary>Reads the row with the entity's key values into it; Verified tells whether there was one.</summary>
		public void RetrieveEntity(EntityObject entity)
		{
			CriteriaRetrieve criteria = new CriteriaRetrieve(entity.GetType());
			List<string> columns = KeyColumns(Table(entity.GetType()));
			object[] key = Key(entity, columns);
			for (int i = 0; i < key.Length; i++) criteria.Root.Equals(columns[i], key[i]);
			EntityObject found = Retrieve(criteria).FirstOrDefault();
			entity.Verified = found != null;
			if (found == null) return;
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> m in Mapping(entity.GetType())) m.Key.SetValue(entity, m.Key.GetValue(found));
			entity.ReadKey = found.ReadKey;
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve criteria) { return Retrieve(criteria).FirstOrDefault(); }

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject { return Retrieve(criteria).Cast<T>().ToList(); }

		/// <summary>Inserts a new row, or updates the one the entity was read from.</summary>
		public void SaveChanges(EntityObject entity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> map = Mapping(entity.GetType());
			List<object> values = map.Select(m => m.Key.GetValue(entity)).ToList();
			string table = Table(entity.GetType());
			if (entity.Verified && entity.ReadKey != null)
			{
				string sets = string.Join(", ", map.Select((m, i) => m.Value.ColumnName + " = @p" + i));
				Query("UPDATE " + table + " SET " + sets + " WHERE " + KeyWhere(entity.GetType(), values.Count), values.Concat(entity.ReadKey).ToList());
			}
			else
			{
				Query("INSERT INTO " + table + " (" + string.Join(", ", map.Select(m => m.Value.ColumnName)) + ") VALUES ("
					+ string.Join(", ", map.Select((m, i) => "@p" + i)) + ")", values);
			}
			entity.ReadKey = Key(entity);
			entity.Verified = true;
		}

		public void DeleteEntity(EntityObject entity)
		{
			Query("DELETE FROM " + Table(entity.GetType()) + " WHERE " + KeyWhere(entity.GetType(), 0), entity.ReadKey ?? Key(entity));
			entity.Verified = false;
		}
	}

	/// <summary>The rows of a statement, read one after another.</summary>
	public class QueryRows
	{
		readonly StreamContext trans;
		List<object[]> rows = new List<object[]>();
		int position;

		public QueryRows(StreamContext trans) { this.trans = trans; }
		public SQLText CommandText { get; set; } = "";
		/// <summary>Rows at most; 0 reads them all.</summary>
		public int Top { get; set; }

		public void Open()
		{
			rows = trans.Query(CommandText.Text, CommandText.Values);
			if (Top > 0 && rows.Count > Top) rows.RemoveRange(Top, rows.Count - Top);
			position = 0;
		}
		public bool EOF { get { return position >= rows.Count; } }
		public object this[int index] { get { return rows[position][index]; } }
		public void MoveNext() { position++; }
		public void Close() { rows = new List<object[]>(); }
	}
}
