// Stand-in for the utilities of Ixlelin.Framework (Ixlelin.Framework.Util), which are not here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public class XConvert : BLogic
	{
		public string ToString(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture) ?? ""; }
		public int ToInt(string value) { int number; return int.TryParse(value, out number) ? number : 0; }
		/// <summary>"" for a date that was never set.</summary>
		public string ToDateTimeString(DateTime value) { return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss"); }
	}

	public static class ZZGeneral
	{
		public static string Base64Encoder(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }
		/// <summary>The current request's value, "" when absent.</summary>
		public static string XRequest(string name) { return HttpContext.Current == null ? "" : HttpContext.Current.Request[name] ?? ""; }
		/// <summary>The database file, from the setting IXLELIN_DB.</summary>
		public static string DbName() { return Environment.GetEnvironmentVariable("IXLELIN_DB") ?? "ixlelin.db"; }
	}

	public static class StringExtensions
	{
		public static bool IsNullOrEmpty(this string text) { return string.IsNullOrEmpty(text); }
	}

	/// <summary>Reads back "name=value" pairs joined by Separator, each pair Base64 when DecodeBase64.</summary>
	public class Spliter
	{
		readonly string text;
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public Spliter(string text) { this.text = text ?? ""; }
		public void Split()
		{
			foreach (string part in text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
				int at = pair.IndexOf(Separatorb);
				if (at > 0) values[pair.Substring(0, at)] = pair.Substring(at + 1);
			}
		}
		public string this[string name] { get { string value; return values.TryGetValue(name, out value) ? value : ""; } }
	}
}
