/*
 * Builds a fresh database for each test and drives UID02605BHandler as a browser would, keeping
 * the last page's HTML so the next step can read fields and buttons from it. The constructor
 * points IXLELIN_DB, which ZZGeneral.DbName reads, at a new temp file and runs the scripts there.
 * Test parallelism is off for the whole assembly because that variable and HttpContext.Current are
 * shared by the process. Press copies the shown inputs, applies the changes and opens the button's
 * action with them. Fields, the indexer and Grid parse Html with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UserPanel.Tests
{
	/// <summary>A database made from the scripts, and the screen driven through its handler as a browser would.</summary>
	public class Screen : IDisposable
	{
		public const string TryAll = "ZZLiveBlock=TRY-ALL&UID02605A.XCOMBO_CODE=COLOR";
		/// <summary>
		/// A new GUID name gives each Screen its own file, and Dispose deletes it.
		/// </summary>
		public readonly string Db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
		public string Html = "";

		public Screen()
		{
			Environment.SetEnvironmentVariable("IXLELIN_DB", Db);
			// The scripts are read from the output folder, joined in this order and run as one
			// batch.
			Sql(string.Concat(new[] { "framework.sql", "ZNCOMDTM.sql", "UID02605B.sql" }.Select(f => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f)))));
		}

		public void Dispose() { File.Delete(Db); }

		/// <summary>Three entries of list code COLOR and one of SIZE.</summary>
		public static Screen Colors()
		{
			Screen screen = new Screen();
			screen.Entry("COLOR", "BLUE", "Blue");
			screen.Entry("COLOR", "GREEN", "Green");
			screen.Entry("COLOR", "RED", "Red");
			screen.Entry("SIZE", "L", "Large");
			return screen;
		}

		public List<object[]> Sql(string sql, params object[] values) { return new StreamContext(Db).Query(sql, values); }

		public void Entry(string code, string value, string name1 = "name", string security1 = "")
		{
			Sql("INSERT INTO ZNCOMDTM (COMBO_CODE, COMBO_VALUE, COMBO_NAME1, ORDINAL, ZSECURITY_CODE1) VALUES (@p0, @p1, @p2, 0, @p3)", code, value, name1, security1);
		}

		public string Open(string query)
		{
			StringWriter writer = new StringWriter();
			// Every field, posted or not, arrives through the query string. HttpContext.Current is
			// set so that ZZGeneral.XRequest reads this request.
			HttpContext context = new HttpContext(new HttpRequest("UID02605B.aspx", "http://127.0.0.1/UID02605B.aspx", query), new HttpResponse(writer));
			HttpContext.Current = context;
			new UID02605BHandler().ProcessRequest(context);
			return Html = writer.ToString();
		}

		/// <summary>Posts the page's fields, changed as given (name, value, ...), through the button with that caption.</summary>
		public string Press(string caption, params string[] changes) { return Press(caption, 0, changes); }

		/// <summary>The same through the nth button (from 0) with that caption.</summary>
		public string Press(string caption, int nth, params string[] changes)
		{
			// The caption is HTML-encoded before escaping because the page holds it encoded; for
			// example, ">" appears as "&gt;". nth chooses among buttons with the same caption, and
			// a missing button fails the test.
			Match button = Regex.Matches(Html, "formaction=\"\\?([^\"]*)\">" + Regex.Escape(HttpUtility.HtmlEncode(caption)) + "</button>").Cast<Match>().ElementAtOrDefault(nth);
			Assert.True(button != null, "no button " + caption);
			string action = HttpUtility.HtmlDecode(button.Groups[1].Value);
			Dictionary<string, string> fields = Fields();
			for (int i = 0; i < changes.Length; i += 2) fields[changes[i]] = changes[i + 1];
			// Keys already in the button's action are removed from the fields, so the action's
			// values win and no key is sent twice.
			foreach (string key in HttpUtility.ParseQueryString(action).AllKeys) fields.Remove(key);
			return Open(action + string.Concat(fields.Select(f => "&" + HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
		}

		public Dictionary<string, string> Fields()
		{
			// Only text, hidden, search and date inputs written with name before value are read,
			// so checkboxes and selects are skipped. A name repeated on the page would make
			// ToDictionary throw.
			return Regex.Matches(Html, "<input type=\"(?:text|hidden|search|date)\" name=\"([^\"]*)\" value=\"([^\"]*)\"").Cast<Match>()
				.ToDictionary(m => HttpUtility.HtmlDecode(m.Groups[1].Value), m => HttpUtility.HtmlDecode(m.Groups[2].Value));
		}

		/// <summary>
		/// Gives null, not "", for a field the page does not show.
		/// </summary>
		public string this[string field] { get { string value; return Fields().TryGetValue(field, out value) ? value : null; } }

		/// <summary>The first column of each grid row.</summary>
		public List<string> Grid()
		{
			// A row is a tr, optionally of class pointer, whose first cell is empty or holds one
			// button. The second capture is the third cell, so a COLOR row yields its value RED,
			// not its code.
			return Regex.Matches(Html, "<tr(?: class=\"pointer\")?><td>(?:<button[^>]*>[^<]*</button>)?</td><td>([^<]*)</td><td>([^<]*)</td>").Cast<Match>()
				.Select(m => HttpUtility.HtmlDecode(m.Groups[2].Value)).ToList();
		}
	}
}
