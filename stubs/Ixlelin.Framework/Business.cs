// Stand-in for the business side of Ixlelin.Framework, which is not here: the logic base, rights,
// data rights, settings, defaults, query definitions and small helpers. Each reads the framework's own
// tables (framework.sql beside this folder) in the screen's database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";

		/// <summary>The rows of a statement, each as column name to text.</summary>
		protected List<VContexts> Rows(string sql, params object[] values)
		{
			List<string> names = new List<string>();
			List<VContexts> rows = new List<VContexts>();
			foreach (object[] row in Trans.Query(sql, values, names))
			{
				VContexts contexts = new VContexts();
				for (int i = 0; i < row.Length; i++) contexts[names[i]] = Convert.ToString(row[i], CultureInfo.InvariantCulture);
				rows.Add(contexts);
			}
			return rows;
		}
	}

	/// <summary>A string map in which a missing key reads "".</summary>
	public class VContexts : Dictionary<string, string>
	{
		public new string this[string key]
		{
			get { string value; return TryGetValue(key, out value) && value != null ? value : ""; }
			set { base[key] = value; }
		}
		public string getValue(string key) { return this[key]; }
		public int getInteger(string key) { return new XConvert().ToInt(this[key]); }
		public bool getBoolean(string key) { return new[] { "Y", "YES", "TRUE", "1" }.Contains(this[key].ToUpperInvariant()); }

		public override string ToString() { return string.Join("&", this.Select(e => HttpUtility.UrlEncode(e.Key) + "=" + HttpUtility.UrlEncode(e.Value))); }
		public static VContexts Parse(string text)
		{
			VContexts contexts = new VContexts();
			var query = HttpUtility.ParseQueryString(text);
			foreach (string key in query.AllKeys.Where(k => k != null)) contexts[key] = query[key];
			return contexts;
		}
	}

	public class XEventArgs
	{
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		/// <summary>Rows at most for a retrieve; 0 reads every match.</summary>
		public int Top { get; set; }
		public VContexts Data { get; } = new VContexts();
	}

	public class XOption : BLogic
	{
		public string UID_CODE { get; set; } = "";
	}

	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG;
		public static void Debug(string file, string message)
		{
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine("DEBUG " + file + " " + message);
		}
		public static void Error(string file, object error) { Console.Error.WriteLine("ERROR " + file + " " + error); }
	}

	/// <summary>The rights table ZZDOCS_RIGHT: which user may do what on which screen.</summary>
	public class ZZDocsPermission : BLogic
	{
		public bool AccessRight(string uid, string logonId, string right)
		{
			return Rows("SELECT 1 FROM ZZDOCS_RIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logonId, right).Count > 0;
		}
	}

	/// <summary>The settings table ZZSETTING: YES or NO by code.</summary>
	public class ZZSetting : BLogic
	{
		public bool getBoolean(string code, string defaultValue)
		{
			VContexts row = Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code).FirstOrDefault();
			string value = row == null || row["SETTING_VALUE"] == "" ? defaultValue : row["SETTING_VALUE"];
			return value.ToUpperInvariant() == "YES";
		}
	}

	/// <summary>The captions table ZZCAPTION by screen and label id.</summary>
	public class ZZCaptions : BLogic
	{
		readonly VContexts captions = new VContexts();
		string dbName = "";
		public string DbName { get { return dbName; } set { dbName = value; Trans = new StreamContext(value); } }

		public void LoadCaption()
		{
			foreach (VContexts row in Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
				captions[row["UID_CODE"] + "|" + row["LABEL_ID"]] = row["CAPTION"];
		}
		public string Caption(string uid, string labelId)
		{
			string caption = captions[uid + "|" + labelId];
			return caption == "" ? labelId : caption;
		}
	}

	/// <summary>The signed-in sessions, table ZZLIVE. Sign-in itself belongs to another program.</summary>
	public class XLiveManagement : BLogic
	{
		static readonly XLiveManagement instance = new XLiveManagement();
		public static XLiveManagement getInstance() { return instance; }
		public string DbName { set { Trans = new StreamContext(value); } }
		public VContexts this[string liveBlock]
		{
			get { return Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", liveBlock).FirstOrDefault() ?? new VContexts(); }
		}
	}

	/// <summary>A small result table; the caller reads its rows from Table.</summary>
	public class Wxf
	{
		DataRow row;
		public DataTable Table { get; private set; } = new DataTable();
		public void XDeclareStart() { Table = new DataTable(); }
		public void XDeclare(AttributeMapping attribute) { Table.Columns.Add(attribute.Name, typeof(object)); }
		public void XDeclareFinal() { Table.Columns.Add("PK_DATA", typeof(string)); }
		public void AddNew() { row = Table.NewRow(); }
		public object this[string name] { set { row[name] = value ?? DBNull.Value; } }
		public string PK_DATA { set { row["PK_DATA"] = value; } }
		public void Update() { Table.Rows.Add(row); }
	}
}

namespace Ixlelin.Framework.Business
{
	/// <summary>The data rights table ZZDATA_RIGHT: the security codes a user is held to in a table.</summary>
	public class ZZDataPermission : BLogic
	{
		public string TABLE_NAME { get; set; } = "";
		public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Rows("SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT"
				+ " FROM ZZDATA_RIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME).FirstOrDefault() ?? new VContexts();
		}
		/// <summary>Narrows to the rows whose security codes are the user's, for each code the user is held to.</summary>
		public void AccessCondition(Condition condition)
		{
			for (int i = 1; i <= 6; i++)
			{
				string code = ACCESS_AUTH["SECURITY_CODE" + i];
				if (code != "") condition.Equals("ZSECURITY_CODE" + i, code);
			}
		}
		public void UpdateCondition(Condition condition) { AccessCondition(condition); }
		public void DeleteCondition(Condition condition) { AccessCondition(condition); }
	}

	/// <summary>The screen's stored defaults, table ZZDEFAULT.</summary>
	public class ZZDefault : BLogic
	{
		public string UID_CODE { get; set; } = "";
		string Stored(string column)
		{
			VContexts row = Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column).FirstOrDefault();
			return row == null ? "" : row["DEFAULT_VALUE"];
		}
		public string getDefault(string column, string value) { return value == "" ? Stored(column) : value; }
		public int getDefault(string column, int value) { return value == 0 ? new XConvert().ToInt(Stored(column)) : value; }
	}

	/// <summary>A query definition, table ZZUSQL: its columns in ORDINAL order over one table.</summary>
	public class ZZSQLStatement : BLogic
	{
		public string UID_CODE { get; set; } = "";
		/// <summary>Rows at most; 0 reads them all.</summary>
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; } = new ZZQLite();

		public void Process(string USQL_CODE)
		{
			oZZQLite.AttributeMappings = Rows("SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQL WHERE USQL_CODE = @p0 ORDER BY ORDINAL", USQL_CODE)
				.Select(r => new AttributeMapping { TableName = r["TABLE_NAME"], ColumnName = r["COLUMN_NAME"], Name = r["COLUMN_NAME"] }).ToList();
			if (oZZQLite.AttributeMappings.Count == 0) throw new ArgumentException("No query " + USQL_CODE);
			oZZQLite.Restrict = Restrict;
		}
	}

	public class ZZQLite
	{
		internal readonly List<Condition> Clauses = new List<Condition>();
		internal int Restrict;
		public List<AttributeMapping> AttributeMappings { get; internal set; } = new List<AttributeMapping>();
		public SQLText SQLStatement { get; private set; } = "";

		/// <summary>Kind "" searches one column; "ZZLOOKUP_ANY_COLUMN" a ';' list of columns, any of which may
		/// hold the value. An empty column or value adds nothing.</summary>
		public void AddXWhereClause(string kind, string column, string value)
		{
			if (column == "" || value == "") return;
			Condition clause = new Condition();
			if (kind == "ZZLOOKUP_ANY_COLUMN")
				foreach (string each in column.Split(';')) clause.NewCondition().Expression(each, value);
			else
				clause.Expression(column, value);
			Clauses.Add(clause);
		}

		public void Make()
		{
			SQLText statement = new SQLText();
			List<string> where = Clauses.Select(c => c.Sql(AttributeMappings, statement.Values)).Where(s => s != "").ToList();
			statement.Text = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.TableName + "." + m.ColumnName))
				+ " FROM " + AttributeMappings[0].TableName
				+ (where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", where))
				+ (Restrict > 0 ? " LIMIT " + Restrict : "");
			SQLStatement = statement;
		}
	}

	public class ZZCOLUMN : BLogic
	{
		public bool PK_COLUMN_BIT { get; private set; }
		public void getDefault(string table, string column) { PK_COLUMN_BIT = Trans.KeyColumns(table).Contains(column); }
	}

	public class ZZHDKeyLib : BLogic
	{
	}
}
