// Stand-in for the page side of Ixlelin.Framework (Ixlelin.Framework.UI), which is not here: the action
// base, the status and panel values carried from one request to the next, the window that writes one HTML
// page posting back to itself, the form and its controls, the toolbars, the quick search and the grid.
// A button posts its event as ZZEventArgs ("ACTION" or "ACTION:CODE") and the view status to go to as
// ZZEventStatus in the address it posts to; the status and panel values travel as hidden fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	public abstract class BaseAction
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		public virtual void OnInit(HttpContext context) { }
		public virtual void Render(HtmlTextWriter writer) { }
		public virtual void OnRetrieve(string code) { }
		public virtual void OnAddNew() { }
		public virtual void OnUpdate() { }
		public virtual void OnDelete() { }
		public virtual void OnDefault() { }
		public virtual void OnUserDef(string action, string code) { }

		/// <summary>Sends the posted event to its handler; no event (the page opened) is a plain retrieve.</summary>
		public virtual void Process()
		{
			string[] parts = (ZZEventArgs ?? "").Split(new[] { ':' }, 2);
			string code = parts.Length > 1 ? parts[1] : "";
			switch (parts[0])
			{
				case "": case "RETRIEVE": OnRetrieve(code); break;
				case "SAVE":
					if (ZZVIEW_STATUS_CODE == "ADDNEW") OnAddNew();
					else if (ZZVIEW_STATUS_CODE == "UPDATE") OnUpdate();
					break;
				case "DELETE": OnDelete(); break;
				case "DEFAULT": OnDefault(); break;
				default: OnUserDef(parts[0], code); break;
			}
		}
	}

	/// <summary>The status values of the page, read from the request ("" when absent).</summary>
	public class XStatus : VContexts
	{
		static readonly string[] Posted = { "ZZEventOpts", "ZZLiveBlock", "LOGON_LANG", "ZZEventStatus", "ZZEventStage", "ZZEventArgs",
			"ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };
		public void OnInit(HttpContext context) { foreach (string key in Posted) this[key] = context.Request[key] ?? ""; }
	}

	/// <summary>Values by panel and key; posted as fields named "panel.key", which the address may also give.</summary>
	public class WebPanels
	{
		internal readonly VContexts Values = new VContexts();
		public string this[string panel, string key] { get { return Values[panel + "." + key]; } set { Values[panel + "." + key] = value ?? ""; } }
		public void setValue(string panel, string key, VContexts value) { this[panel, key] = value.ToString(); }
		public VContexts getVContexts(string panel, string key) { return VContexts.Parse(this[panel, key]); }
		internal void OnInit(HttpRequest request)
		{
			foreach (string key in request.QueryString.AllKeys.Concat(request.Form.AllKeys).Where(k => k != null && k.Contains(".")))
				Values[key] = request[key];
		}
	}

	public class dbTab : BLogic
	{
		public string UID_CODE { get; set; } = "";
		public WebPanels Panels { get; private set; } = new WebPanels();
		public void Create() { Panels = new WebPanels(); }
	}

	public class AComponent
	{
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string Caption { get; set; } = "";
		/// <summary>The view statuses in which the field is editable; "HIDDEN" hides it.</summary>
		public string STATUS_CODE { get; set; } = "";
		public string OnBlurEvents { get; set; } = "";
		public int Length { get; set; }
		public int Height { get; set; }
		public int Decimal_Point { get; set; }
		public int COLSPAN { get; set; }
		public int ROWSPAN { get; set; }
		public int Index { get; set; }
		public bool Compulsory { get; set; }
		public bool NEW_LINE { get; set; }
		public bool NEW_CELL { get; set; }
		public bool LINE_REVEAL { get; set; }

		internal bool EditableIn(string status) { return Window.In(STATUS_CODE, status); }

		internal void Render(TextWriter writer, string status, string rules)
		{
			if (STATUS_CODE == "HIDDEN") { writer.Write(Window.Hidden(Name, Text)); return; }
			writer.Write("<tr><th>" + Window.H(Caption) + (Compulsory ? " *" : "") + "</th><td>");
			Input(writer, EditableIn(status), rules == "" ? "" : " data-depend=\"" + Window.H(rules) + "\"");
			writer.Write("</td></tr>");
		}

		/// <summary>A field that is not editable is shown read-only and still posts its value back.</summary>
		protected virtual void Input(TextWriter writer, bool editable, string attributes)
		{
			writer.Write("<input type=\"" + (this is WebDateBox ? "date" : "text") + "\" name=\"" + Window.H(Name) + "\" value=\"" + Window.H(Text) + "\""
				+ (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + (editable ? "" : " readonly") + attributes + ">");
		}
	}

	public class WebTextBox : AComponent { }
	public class WebDigitBox : AComponent { }
	public class WebFloatBox : AComponent { }
	public class WebDateBox : AComponent { }
	public class WebHideBox : AComponent { }

	public class WebCheckBox : AComponent
	{
		protected override void Input(TextWriter writer, bool editable, string attributes)
		{
			writer.Write("<input type=\"checkbox\" name=\"" + Window.H(Name) + "\" value=\"Y\"" + (Text == "Y" ? " checked" : "")
				+ (editable ? "" : " onclick=\"return false\"") + attributes + ">");
		}
	}

	/// <summary>A read-only line: caption and text.</summary>
	public class WebCaption : AComponent
	{
		protected override void Input(TextWriter writer, bool editable, string attributes) { writer.Write("<span>" + Window.H(Text) + "</span>"); }
	}

	public class XForm
	{
		internal readonly List<AComponent> Fields = new List<AComponent>();
		readonly List<AComponent> lines = new List<AComponent>();
		List<VContexts> depends = new List<VContexts>();
		public string UID_CODE { get; set; } = "";
		public string DbName { get; set; } = "";

		public void AddObject(AComponent field) { Fields.Add(field); }
		public void AuthObject(AComponent line) { lines.Add(line); }
		public void AddXDepend(List<VContexts> rules) { depends = rules; }

		internal void Render(TextWriter writer, string status)
		{
			writer.Write("<table class=\"form\">");
			foreach (AComponent field in Fields.OrderBy(f => f.Index).Concat(lines))
				field.Render(writer, status, string.Join(";", depends.Where(d => d["FIELD_NAME"] == field.Name).Select(d => d["DEPEND_RULE"])));
			writer.Write("</table>");
		}
	}

	/// <summary>The screen's field rules, table ZZXDEPEND.</summary>
	public class XDepend : BLogic
	{
		public string UID_CODE { get; set; } = "";
		public List<VContexts> Depends { get; private set; } = new List<VContexts>();
		public void Process() { Depends = Rows("SELECT FIELD_NAME, DEPEND_RULE FROM ZZXDEPEND WHERE UID_CODE = @p0", UID_CODE); }
	}

	/// <summary>The screen's extra fields defined in data, table ZZCDF.</summary>
	public class ZZCDF : BLogic
	{
		public string UID_CODE { get; set; } = "";
		public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();
		public void Process() { ZZCDFS = Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE); }
	}

	/// <summary>A choice of search columns; its value is its first option until another is chosen.</summary>
	public class WebOption
	{
		readonly List<KeyValuePair<string, string>> options = new List<KeyValuePair<string, string>>();
		public string Text { get; set; } = "";
		public string Name { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";

		public void Add(string value, string caption)
		{
			if (options.Count == 0 && Text == "") Text = value;
			options.Add(new KeyValuePair<string, string>(value, caption));
		}

		internal void Render(TextWriter writer)
		{
			if (STATUS_CODE == "HIDDEN") { writer.Write(Window.Hidden(Name, Text)); return; }
			writer.Write("<select name=\"" + Window.H(Name) + "\">" + string.Concat(options.Select(o => "<option value=\"" + Window.H(o.Key) + "\""
				+ (o.Key == Text ? " selected" : "") + ">" + Window.H(o.Value) + "</option>")) + "</select>");
		}
	}

	/// <summary>The quick search: its text, its column choice and the button that posts LOOKUP.</summary>
	public class WebLookup
	{
		public string Text { get; set; } = "";
		public string UGET_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public WebOption XWebOption { get; set; } = new WebOption();

		internal void Render(TextWriter writer, Window window)
		{
			writer.Write("<div class=\"lookup\">");
			XWebOption.Render(writer);
			writer.Write("<input type=\"search\" name=\"ZZLookup\" value=\"" + Window.H(Text) + "\">"
				+ Window.Button(window.Caption("lbl_LOOKUP"), "ZZEventArgs=RETRIEVE:LOOKUP&ZZEventStatus=VIEW") + "</div>");
		}
	}

	/// <summary>Button sets from table ZZBTNS; BTNS stays null when there is none.</summary>
	public class ZZBTNS : BLogic
	{
		public string BTNS_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string BTN_CLASS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string DATA_STATUS_CODE { get; set; } = "";
		public WebBTNS BTNS { get; private set; }

		public void Process()
		{
			List<VContexts> buttons = new List<VContexts>();
			foreach (string code in BTNS_CODE.Split(';').Where(c => c != ""))
				buttons.AddRange(Rows("SELECT LABEL_ID, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS FROM ZZBTNS WHERE BTNS_CODE = @p0"
					+ " AND (@p1 = '' OR BTN_CLASS_CODE = @p1) ORDER BY ORDINAL", code, BTN_CLASS_CODE));
			BTNS = buttons.Count == 0 ? null : new WebBTNS { Buttons = buttons };
		}
	}

	public class dbToolbar : ZZBTNS
	{
		public WebBTNS XWebBTNS { get { return BTNS; } }
	}

	/// <summary>Buttons, each shown in the view statuses of its VIEW_STATUS, posting its event and status to go to.</summary>
	public class WebBTNS
	{
		internal List<VContexts> Buttons = new List<VContexts>();
		internal void Render(TextWriter writer, Window window)
		{
			writer.Write("<div class=\"toolbar\">");
			foreach (VContexts button in Buttons.Where(b => Window.In(b["VIEW_STATUS"], window.Status)))
				writer.Write(Window.Button(window.Caption(button["LABEL_ID"]), "ZZEventArgs=" + HttpUtility.UrlEncode(button["EVENT_ARGS"])
					+ "&ZZEventStatus=" + HttpUtility.UrlEncode(button["EVENT_STATUS"])));
			writer.Write("</div>");
		}
	}

	/// <summary>The grid: the rows of query USQL_CODE, PageSize to a page; a row can be picked (PICKUP with
	/// its PK_DATA as ZZEventOpts), and the row whose PK_DATA is Pointer_Value is marked.</summary>
	public class WebCellsPanel
	{
		readonly ZZSQLStatement statement = new ZZSQLStatement();
		readonly List<KeyValuePair<string, object[]>> rows = new List<KeyValuePair<string, object[]>>();
		int page = 1;
		public string ZZMUKI_EDITION { get; set; } = "";
		public string Name { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string USQL_CODE { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string DbName { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string Pointer_Value { get; set; } = "";
		public bool IsRender { get; set; }
		public bool WxfLook_Up { get; set; }
		public int PageSize { get; set; } = 15;
		public StreamContext Trans { get; set; }
		/// <summary>The grid's own state: the page shown.</summary>
		public VContexts VIEW_STATUS { get; set; } = new VContexts();

		public void OnInit(HttpContext context)
		{
			page = Math.Max(1, new XConvert().ToInt(context.Request[Name + "_PAGE"]));
			VIEW_STATUS["PAGE"] = page.ToString();
		}

		public void AddSimpleWhereClause(string table, string column, string value)
		{
			Condition clause = new Condition();
			clause.Equals(table + "." + column, value);
			statement.oZZQLite.Clauses.Add(clause);
		}
		public void AddXWhereClause(string kind, string column, string value) { statement.oZZQLite.AddXWhereClause(kind, column, value); }

		public void Process()
		{
			statement.Trans = Trans;
			statement.Process(USQL_CODE);
			ZZQLite query = statement.oZZQLite;
			query.Make();
			List<string> keys = Trans.KeyColumns(query.AttributeMappings[0].TableName);
			QueryRows reader = new QueryRows(Trans) { CommandText = query.SQLStatement };
			for (reader.Open(); !reader.EOF; reader.MoveNext())
			{
				object[] cells = query.AttributeMappings.Select((m, i) => reader[i]).ToArray();
				rows.Add(new KeyValuePair<string, object[]>(string.Join("|", query.AttributeMappings.Select((m, i) => new { m.ColumnName, Cell = cells[i] })
					.Where(c => keys.Contains(c.ColumnName)).Select(c => ZZGeneral.Base64Encoder(c.ColumnName + "=" + c.Cell))), cells));
			}
		}

		internal void Render(TextWriter writer, Window window)
		{
			int pages = Math.Max(1, (rows.Count + PageSize - 1) / PageSize), shown = Math.Min(page, pages);
			writer.Write(Window.Hidden(Name + "_PAGE", shown) + "<table class=\"grid\"><tr><th></th>"
				+ string.Concat(statement.oZZQLite.AttributeMappings.Select(m => "<th>" + Window.H(window.Caption("lbl_" + m.Name)) + "</th>")) + "</tr>");
			foreach (KeyValuePair<string, object[]> row in rows.Skip((shown - 1) * PageSize).Take(PageSize))
			{
				writer.Write("<tr" + (row.Key == Pointer_Value ? " class=\"pointer\"" : "") + "><td>"
					+ (WxfLook_Up ? Window.Button(window.Caption("lbl_PICKUP"), "ZZEventArgs=RETRIEVE:PICKUP&ZZEventStatus=VIEW&ZZEventOpts=" + HttpUtility.UrlEncode(row.Key)) : "")
					+ "</td>" + string.Concat(row.Value.Select(c => "<td>" + Window.H(c) + "</td>")) + "</tr>");
			}
			writer.Write("</table><div class=\"pages\">" + (shown > 1 ? Window.Button("<", Name + "_PAGE=" + (shown - 1)) : "")
				+ " " + shown + " / " + pages + " " + (shown < pages ? Window.Button(">", Name + "_PAGE=" + (shown + 1)) : "") + "</div>");
		}
	}

	/// <summary>One HTML page that posts back to itself.</summary>
	public class Window
	{
		WebPanels panels = new WebPanels();
		WebLookup lookup;
		XForm form;
		WebCellsPanel grid;
		readonly List<WebBTNS> toolbars = new List<WebBTNS>();
		ZZCaptions captions;
		string path = "";
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string LOGON_LANG { get; set; } = "";
		public string DbName { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string Template { get; set; } = "";
		public XStatus WindowsStatus { get; set; } = new XStatus();
		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();
		/// <summary>The view status; none yet counts as VIEW.</summary>
		internal string Status { get { return VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE; } }

		public void AddPanels(WebPanels value) { panels = value; }
		public void AddLookUp(WebLookup value) { lookup = value; }
		public void AddWebForm(XForm value) { form = value; }
		public void AddWxfPanel(WebCellsPanel value) { grid = value; }
		public void AddToolBar(WebBTNS value) { if (value != null) toolbars.Add(value); }

		/// <summary>Puts the posted values into the panels and controls. "New" starts from an empty form, so
		/// the fields it makes editable are not taken from the entry shown before.</summary>
		public void OnInit(HttpContext context)
		{
			HttpRequest request = context.Request;
			path = request.FilePath;
			panels.OnInit(request);
			if ((request["IsPostBack"] ?? "") == "") return;
			bool fresh = request["ZZEventStatus"] == "ADDNEW" && request["ZZVIEW_STATUS_CODE"] != "ADDNEW";
			foreach (AComponent field in form == null ? new List<AComponent>() : form.Fields)
				if (!(fresh && field.EditableIn("ADDNEW"))) field.Text = request[field.Name] ?? "";
			if (lookup == null) return;
			lookup.Text = request["ZZLookup"] ?? "";
			lookup.XWebOption.Text = request[lookup.XWebOption.Name] ?? lookup.XWebOption.Text;
		}

		internal string Caption(string labelId) { return captions.Caption(UID_CODE, labelId); }

		public void Render(HtmlTextWriter writer)
		{
			captions = new ZZCaptions { DbName = DbName };
			captions.LoadCaption();
			writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + H(Caption("lbl_" + UID_CODE)) + "</title><style>"
				+ ".errors{color:#b00}.pointer{background:#ffd}input[readonly]{background:#eee}th{text-align:left}table{border-collapse:collapse}td,th{padding:2px 6px}"
				+ "</style></head><body><form method=\"post\" action=\"" + H(path) + "\"><h1>"
				+ Button(Caption("lbl_" + UID_CODE), "ZZEventArgs=RETRIEVE:ACTIVETAB&ZZEventStatus=VIEW") + " " + H(Caption("lbl_" + Status)) + "</h1>");
			WindowsStatus["IsPostBack"] = "1";
			foreach (KeyValuePair<string, string> value in WindowsStatus.Where(v => !v.Key.StartsWith("ZZEvent")).Concat(panels.Values))
				writer.Write(Hidden(value.Key, value.Value));
			if (Exceptions.Count > 0)
				writer.Write("<ul class=\"errors\">" + string.Concat(Exceptions.Select(e => "<li>" + H(Caption("lbl_" + e.Name)) + ": " + H(Caption(e.Logistic)) + "</li>")) + "</ul>");
			foreach (WebBTNS toolbar in toolbars) toolbar.Render(writer, this);
			if (lookup != null) lookup.Render(writer, this);
			if (form != null) form.Render(writer, Status);
			if (grid != null) grid.Render(writer, this);
			writer.Write("</form></body></html>");
		}

		internal static string H(object text) { return HttpUtility.HtmlEncode(Convert.ToString(text, CultureInfo.InvariantCulture)); }
		internal static string Hidden(string name, object value) { return "<input type=\"hidden\" name=\"" + H(name) + "\" value=\"" + H(value) + "\">"; }
		internal static string Button(string caption, string query) { return "<button type=\"submit\" formaction=\"?" + H(query) + "\">" + H(caption) + "</button>"; }
		internal static bool In(string list, string status) { return ("," + list + ",").Contains("," + status + ","); }
	}
}
