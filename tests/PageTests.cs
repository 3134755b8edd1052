/*
 * Runs the screen's jobs end to end. Each step renders the page through UID02605BHandler, and the
 * next posts that page's fields back through a button, so the checks read the fields shown and the
 * rows left in ZNCOMDTM. The TRY-ALL block is used for changes, and TRY-VIEW where a test needs a
 * caller who may not delete and does not see the security field.
 */
using System.Linq;
using Xunit;

namespace UserPanel.Tests
{
	/// <summary>The entry jobs through the handler and UID02605BUI, as the host calls them.</summary>
	public class PageTests
	{
		[Fact]
		public void OpenShowsTheListCodesEntry()
		{
			using (Screen screen = Screen.Colors())
			{
				// lnk_ZNCOMDTM_COMBO_VALUE chooses the entry shown on open. Without it, the
				// TRY-VIEW open shows Blue, the first COLOR value.
				screen.Open(Screen.TryAll + "&lnk_ZNCOMDTM_COMBO_VALUE=GREEN");
				Assert.Equal(new[] { "COLOR", "Green" }, new[] { screen["Txt_ZNCOMDTM_COMBO_CODE"], screen["Txt_ZNCOMDTM_COMBO_NAME1"] });
				Assert.Contains("Security code 1", screen.Html);
				screen.Open("ZZLiveBlock=TRY-VIEW&UID02605A.XCOMBO_CODE=COLOR");
				Assert.Equal("Blue", screen["Txt_ZNCOMDTM_COMBO_NAME1"]);
				Assert.DoesNotContain("Security code 1", screen.Html);
			}
		}

		[Fact]
		public void BrowseShowsEntriesAsTheLogicFindsThem()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				// Browsing follows value order: BLUE, GREEN, RED. Next past RED only shows a
				// message, and Previous then returns GREEN, so RED stayed the current entry.
				screen.Press("Last");
				Assert.Equal("RED", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				screen.Press("First");
				Assert.Equal("BLUE", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				screen.Press("Next");
				Assert.Equal("GREEN", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				screen.Press("Next");
				Assert.Equal("RED", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				screen.Press("Next");
				Assert.Contains("no entry after this one", screen.Html);
				screen.Press("Previous");
				Assert.Equal("GREEN", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
			}
		}

		[Fact]
		public void NewFillsTheDefaultsAndSaveAddsTheEntry()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				// New switches to ADDNEW, fills the code from the list code and ORDINAL with 1,
				// and leaves the value empty. A successful Save returns to VIEW and stamps
				// ZADD_USER.
				screen.Press("New");
				Assert.Equal(new[] { "ADDNEW", "COLOR", "", "1" }, new[] { screen["ZZVIEW_STATUS_CODE"], screen["Txt_ZNCOMDTM_COMBO_CODE"],
					screen["Txt_ZNCOMDTM_COMBO_VALUE"], screen["Txt_ZNCOMDTM_ORDINAL"] });
				screen.Press("Save", "Txt_ZNCOMDTM_COMBO_VALUE", "WHITE", "Txt_ZNCOMDTM_COMBO_NAME1", "White");
				Assert.Equal("VIEW", screen["ZZVIEW_STATUS_CODE"]);
				Assert.Equal(new object[] { "White", "TRYALL" }, screen.Sql("SELECT COMBO_NAME1, ZADD_USER FROM ZNCOMDTM WHERE COMBO_VALUE = 'WHITE'").Single());
			}
		}

		[Fact]
		public void EditAndSaveChangeTheEntry()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll + "&lnk_ZNCOMDTM_COMBO_VALUE=RED");
				screen.Press("Edit");
				Assert.Equal("UPDATE", screen["ZZVIEW_STATUS_CODE"]);
				Assert.Contains("name=\"Txt_ZNCOMDTM_COMBO_NAME1\" value=\"Red\" maxlength=\"40\">", screen.Html);
				// Only the name is changed here; every other field goes back with the value the
				// page showed.
				screen.Press("Save", "Txt_ZNCOMDTM_COMBO_NAME1", "Crimson");
				Assert.Equal(new object[] { "Crimson" }, screen.Sql("SELECT COMBO_NAME1 FROM ZNCOMDTM WHERE COMBO_VALUE = 'RED'").Single());
			}
		}

		[Fact]
		public void DeleteRemovesTheEntry()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll + "&lnk_ZNCOMDTM_COMBO_VALUE=GREEN");
				// After Delete the page moves on to RED, and three of the four rows remain.
				screen.Press("Delete");
				Assert.Empty(screen.Sql("SELECT * FROM ZNCOMDTM WHERE COMBO_VALUE = 'GREEN'"));
				Assert.Equal("RED", screen["Txt_ZNCOMDTM_COMBO_VALUE"]);
				Assert.Equal(3, screen.Sql("SELECT * FROM ZNCOMDTM").Count);
			}
		}

		[Fact]
		public void RefusedChangesShowTheirMessageAndChangeNoData()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll);
				screen.Press("New");
				// Save without a name keeps ADDNEW, so the next Save on the same page meets the
				// existing RED.
				screen.Press("Save", "Txt_ZNCOMDTM_COMBO_VALUE", "WHITE");
				Assert.Contains("Name 1: is required", screen.Html);
				Assert.Equal("ADDNEW", screen["ZZVIEW_STATUS_CODE"]);
				screen.Press("Save", "Txt_ZNCOMDTM_COMBO_VALUE", "RED", "Txt_ZNCOMDTM_COMBO_NAME1", "Again");
				Assert.Contains("List code: already exists", screen.Html);
				screen.Open("ZZLiveBlock=TRY-VIEW&UID02605A.XCOMBO_CODE=COLOR");
				// The TRY-VIEW Delete is refused, and the query then finds all three COLOR names.
				screen.Press("Delete");
				Assert.Contains("you may not delete entries", screen.Html);
				Assert.Equal(new[] { "Blue", "Green", "Red" }, screen.Sql("SELECT COMBO_NAME1 FROM ZNCOMDTM WHERE COMBO_CODE = 'COLOR' ORDER BY 1").Select(r => r[0]));
			}
		}

		[Fact]
		public void UserDefinedActionKeepsTheEntryAndMovesToItsStatus()
		{
			using (Screen screen = Screen.Colors())
			{
				screen.Open(Screen.TryAll + "&lnk_ZNCOMDTM_COMBO_VALUE=RED");
				// ZZEventArgs PRINT:LABELS with ZZEventStatus PRINT moves the view status to PRINT
				// and keeps RED as the entry.
				screen.Open("ZZEventArgs=PRINT:LABELS&ZZEventStatus=PRINT&IsPostBack=1&ZZLiveBlock=TRY-ALL&UID02605A.XCOMBO_CODE=COLOR"
					+ "&Txt_ZNCOMDTM_COMBO_CODE=COLOR&Txt_ZNCOMDTM_COMBO_VALUE=RED&Txt_ZNCOMDTM_COMBO_NAME1=Red");
				Assert.Equal(new[] { "PRINT", "RED" }, new[] { screen["ZZVIEW_STATUS_CODE"], screen["Txt_ZNCOMDTM_COMBO_VALUE"] });
			}
		}
	}
}
