/*
 * Drives the page through Screen.Open and Press and reads the grid back with Screen.Grid, which
 * gives each row's value column. The tests cover paging at fifteen rows, quick search over any
 * column or one column chosen through ZZSETTING, picking a row, a tab switch that repeats the last
 * search, and fields that ZZCDF, ZZCAPTION and ZZXDEPEND rows define.
 */
using System.Linq;
using Xunit;

namespace UserPanel.Tests
{
	/// <summary>The grid, quick search, pick-up, tab switch and data-defined fields, through the handler.</summary>
	public class GridTests
	{
		[Fact]
		public void GridListsTheListCodesEntriesFifteenToAPage()
		{
			using (Screen screen = new Screen())
			{
				// Sixteen entries, N10 to N25, give a first page of N10 to N24 and a second page
				// holding only N25. The OTHER entry never shows because the grid stays within
				// NUMBER.
				for (int i = 10; i < 26; i++) screen.Entry("NUMBER", "N" + i);
				screen.Entry("OTHER", "X");
				screen.Open("ZZLiveBlock=TRY-ALL&UID02605A.XCOMBO_CODE=NUMBER");
				Assert.Equal(Enumerable.Range(10, 15).Select(i => "N" + i), screen.Grid());
				screen.Press(">");
				Assert.Equal(new[] { "N25" }, screen.Grid());
			}
		}

		[Fact]
		public void SearchOnAnyColumnFindsTheEntryAndNarrowsTheGrid()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				// With no column chosen, "ree" is matched against every column. The search both
				// shows GREEN as the entry and narrows the grid to it.
				screen.Press("Search", "ZZLookup", "ree");
				Assert.Equal("GREEN", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				Assert.Equal(new[] { "GREEN" }, screen.Grid());
			}
		}

		[Fact]
		public void SearchOnOneChosenColumn()
		{
			using (Screen screen = Screen.Colors())
			{
				// Setting ZZLOOKUP_ANY_COLUMN to NO adds a column chooser that starts on
				// COMBO_CODE.
				screen.Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
				screen.Open(Screen.TryAll);
				Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"ZNCOMDTM.COMBO_CODE\" selected>", screen.Html);
				screen.Press("Search", "Txt_Quick_Field", "ZNCOMDTM.COMBO_NAME1", "ZZLookup", "e");
				// "e" is found, ignoring case, in every COLOR name and in every value, so both
				// columns give all three rows, and "ee" then narrows the values to GREEN.
				Assert.Equal(new[] { "BLUE", "GREEN", "RED" }, screen.Grid());
				screen.Press("Search", "Txt_Quick_Field", "ZNCOMDTM.COMBO_VALUE", "ZZLookup", "e");
				Assert.Equal(new[] { "BLUE", "GREEN", "RED" }, screen.Grid());
				screen.Press("Search", "Txt_Quick_Field", "ZNCOMDTM.COMBO_VALUE", "ZZLookup", "ee");
				Assert.Equal(new[] { "GREEN" }, screen.Grid());
			}
		}

		[Fact]
		public void PickShowsTheRowsEntryAndMarksIt()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				// Index 2 is the third Pick button, which is RED in value order; that row then
				// carries class pointer.
				screen.Press("Pick", 2);
				Assert.Equal("RED", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				Assert.Matches("<tr class=\"pointer\"><td><button[^<]*</button></td><td>COLOR</td><td>RED</td>", screen.Html);
			}
		}

		[Fact]
		public void TabSwitchBringsBackTheLastSearch()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				// "red" narrows the grid, and First with an empty ZZLookup brings all three rows
				// back. The tab button restores "red" and its one-row grid, while the entry stays
				// BLUE from First.
				screen.Press("Search", "ZZLookup", "red");
				screen.Press("First", "ZZLookup", "");
				Assert.Equal(3, screen.Grid().Count);
				screen.Press("COMDTM mixed code list");
				Assert.Equal(new[] { "red", "BLUE" }, new[] { screen["ZZLookup"], screen["Txt_ZNCOMDTM_COMBO_VALUE"] });
				Assert.Equal(new[] { "RED" }, screen.Grid());
			}
		}

		[Fact]
		public void SearchWithNoColumnChosenKeepsCodeAsTheColumnForTheTabSwitch()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				// An empty chooser is recorded as COMBO_CODE in UID02605B.column. After the tab
				// switch, the chooser and ZZLookup show COMBO_CODE and COL again, and all three
				// COLOR rows match.
				screen.Press("Search", "Txt_Quick_Field", "", "ZZLookup", "COL");
				Assert.Equal(new[] { "COMBO_CODE", "BLUE" }, new[] { screen["UID02605B.column"], screen["Txt_ZNCOMDTM_COMBO_VALUE"] });
				screen.Press("COMDTM mixed code list", "ZZLookup", "");
				Assert.Equal(new[] { "COMBO_CODE", "COL" }, new[] { screen["Txt_Quick_Field"], screen["ZZLookup"] });
				Assert.Equal(3, screen.Grid().Count);
			}
		}

		[Fact]
		public void ExtraFieldsDefinedInDataAppearByTheirType()
		{
			using (Screen screen = Screen.Colors())
			{
				// The expected HTML shows DUE as a readonly date input of maxlength 10, starred
				// and carrying its ZZXDEPEND rule. OK appears as a checkbox captioned through
				// lbl_OK, and DUE comes before the code field.
				screen.Sql("INSERT INTO ZZCDF VALUES ('UID02605B', 'DUE', 'D', 10, 0, 'ADDNEW,UPDATE', 'N', '', 'Due date', 101000),"
					+ " ('UID02605B', 'OK', 'L', 1, 0, 'UPDATE', 'Y', 'lbl_OK', '', 109000)");
				screen.Sql("INSERT INTO ZZCAPTION VALUES ('UID02605B', 'lbl_OK', 'Checked')");
				screen.Sql("INSERT INTO ZZXDEPEND VALUES ('UID02605B', 'Txt_CDF_DUE', 'after:today')");
				screen.Open(Screen.TryAll);
				Assert.Contains("<tr><th>Due date *</th><td><input type=\"date\" name=\"Txt_CDF_DUE\" value=\"\" maxlength=\"10\" readonly data-depend=\"after:today\">", screen.Html);
				Assert.Contains("<tr><th>Checked</th><td><input type=\"checkbox\" name=\"Txt_CDF_OK\"", screen.Html);
				Assert.True(screen.Html.IndexOf("Txt_CDF_DUE") < screen.Html.IndexOf("Txt_ZNCOMDTM_COMBO_CODE\""));
			}
		}
	}
}
