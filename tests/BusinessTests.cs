/*
 * Drives UID02605BM directly against a fresh database that Screen builds for each test, and checks
 * the entity each call returns, its Exceptions and the rows left in ZNCOMDTM. Logic makes the
 * object for a logon ID and a writeable StreamContext on that database, then calls Initialize
 * before any business call. Entity, Retrieve and Errors shorten the setup and turn exceptions into
 * comparable strings. Tests that check stored rows call Trans.Commit before reading them back
 * through Screen.Sql. The rollback test shows that an uncommitted AddNew is dropped.
 */
using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UserPanel.Tests
{
	/// <summary>The business calls of UID02605BM for a caller, on a database made from the scripts.</summary>
	public class BusinessTests
	{
		/// <summary>
		/// Initialize is called only after ZZLOGON_ID and Trans are set. The default TRYALL is the
		/// logon that the rights tests set against NOBODY and TRYVIEW. Writeable is true on every
		/// context made here, including those used only for reads.
		/// </summary>
		static UID02605BM Logic(Screen screen, string logonId = "TRYALL")
		{
			UID02605BM logic = new UID02605BM { ZZLOGON_ID = logonId, Trans = new StreamContext(screen.Db) { Writeable = true } };
			logic.Initialize();
			return logic;
		}

		static UID02605BE Entity(string code, string value = "", string name1 = "")
		{
			return new UID02605BE { COMBO_CODE = code, COMBO_VALUE = value, COMBO_NAME1 = name1 };
		}

		/// <summary>
		/// Each exception becomes its Name, a space, then its Logistic; for example, a missing name
		/// gives "COMBO_NAME1 DataMiss". Assert.Equal on the array therefore checks both the count
		/// and the order.
		/// </summary>
		static string[] Errors(UID02605BE entity) { return entity.Exceptions.Select(e => e.Name + " " + e.Logistic).ToArray(); }

		/// <summary>
		/// Only LOOKUP puts LOOKUP_COLUMN_NAME and LOOKUP_DATA into Data. Every other code,
		/// including the empty one, passes only UDEF_CODE, so column and data are ignored for those
		/// codes.
		/// </summary>
		static UID02605BE Retrieve(UID02605BM logic, string code, UID02605BE entity, string column = "", string data = "")
		{
			XEventArgs args = new XEventArgs { UDEF_CODE = code };
			if (code == "LOOKUP") { args.Data["LOOKUP_COLUMN_NAME"] = column; args.Data["LOOKUP_DATA"] = data; }
			return logic.Retrieves(args, entity);
		}

		[Fact]
		public void VerifyNamesEachMissingField()
		{
			using (Screen screen = new Screen())
				Assert.Equal(new[] { "COMBO_CODE DataMiss", "COMBO_VALUE DataMiss", "COMBO_NAME1 DataMiss" }, Errors(Logic(screen).Verify(Entity(" ", " "))));
		}

		[Fact]
		public void DefaultFillsTheEmptyValuesOnly()
		{
			using (Screen screen = new Screen())
			{
				screen.Sql("INSERT INTO ZZDEFAULT VALUES ('UID02605B', 'COMBO_NAME2', 'second')");
				UID02605BE entity = Logic(screen).Default(new UID02605BE { COMBO_NAME1 = "kept" });
				Assert.Equal(new object[] { "kept", "second", 1 }, new object[] { entity.COMBO_NAME1, entity.COMBO_NAME2, entity.ORDINAL });
			}
		}

		[Fact]
		public void SearchFillsTheWxfWithRowsAndTheirKeys()
		{
			using (Screen screen = new Screen())
			{
				screen.Entry("COLOR", "RED", "Red");
				screen.Entry("COLOR", "BLUE", "Blue");
				for (int i = 0; i < 11; i++) screen.Entry("SIZE", "S" + i);
				XEventArgs args = new XEventArgs { Top = 5 };
				// T1 and V1 name a column and the text to find. "re" is found in "Red" despite the
				// capital letter, but not in "Blue" or "name", so exactly one row comes back.
				args.Data["T1"] = "COMBO_NAME1";
				args.Data["V1"] = "re";
				UID02605BM logic = Logic(screen);
				DataTable rows = logic.Search(args, new UID02605BE()).Wxf.Table;
				Assert.Equal("RED", Assert.Single(rows.Rows.Cast<DataRow>())["COMBO_VALUE"]);
				// The entity is built with an empty name, yet its PK_DATA equals that of the
				// stored row named "Red". The key therefore comes from code and value alone.
				Assert.Equal(Entity("COLOR", "RED").PK_DATA, rows.Rows[0]["PK_DATA"]);
				// With no filter, Top 11 returns 11 of the 13 rows, so Top caps the row count.
				Assert.Equal(11, logic.Search(new XEventArgs { Top = 11 }, new UID02605BE()).Wxf.Table.Rows.Count);
			}
		}

		[Fact]
		public void RetrievesBrowseAsTheyFindEntries()
		{
			using (Screen screen = new Screen())
			{
				screen.Entry("A", "1");
				screen.Entry("A", "2");
				screen.Entry("B", "1");
				UID02605BM logic = Logic(screen);
				// FIRST and LAST stay within the entity's COMBO_CODE and follow value order: "1"
				// comes first and "2" last among the A entries.
				UID02605BE first = Retrieve(logic, "FIRST", Entity("A"));
				Assert.Equal(new object[] { "1", "Verified" }, new object[] { first.COMBO_VALUE, first.DATA_STATUS_CODE });
				Assert.Equal("2", Retrieve(logic, "LAST", Entity("A")).COMBO_VALUE);
				// With P_DATA "A" and no code set, NEXT returns the following list code B instead
				// of another A entry.
				Assert.Equal("B", Retrieve(logic, "NEXT", new UID02605BE { P_DATA = "A" }).COMBO_CODE);
				Assert.Equal("2", Retrieve(logic, "NEXT", Entity("A", "1")).COMBO_VALUE);
				// Moving past the last value gives DataEOF and moving before the first gives
				// DataBOF, both reported on COMBO_CODE; a code with no entries gives DataBlank.
				Assert.Equal(new[] { "COMBO_CODE DataEOF" }, Errors(Retrieve(logic, "NEXT", Entity("A", "2"))));
				Assert.Equal("1", Retrieve(logic, "PREV", Entity("A", "2")).COMBO_VALUE);
				Assert.Equal(new[] { "COMBO_CODE DataBOF" }, Errors(Retrieve(logic, "PREV", Entity("A", "1"))));
				Assert.Equal(new[] { "COMBO_CODE DataBlank" }, Errors(Retrieve(logic, "FIRST", Entity("EMPTY"))));
			}
		}

		[Fact]
		public void RetrievesFindWithinTheListCode()
		{
			using (Screen screen = Screen.Colors())
			{
				UID02605BM logic = Logic(screen);
				// Both the empty code and ACTIVETAB fetch the entry by its code and value.
				Assert.Equal("Red", Retrieve(logic, "", Entity("COLOR", "RED")).COMBO_NAME1);
				Assert.Equal("RED", Retrieve(logic, "ACTIVETAB", Entity("COLOR", "RED")).COMBO_VALUE);
				// LOOKUP matches part of one column within the entity's code: "ed" in COMBO_VALUE
				// finds RED.
				Assert.Equal("RED", Retrieve(logic, "LOOKUP", Entity("COLOR"), "COMBO_VALUE", "ed").COMBO_VALUE);
				// A column list that starts with ";" and names table-qualified columns searches
				// them all. With an empty code, "large" matches "Large" in COMBO_NAME1 and finds
				// SIZE's L.
				Assert.Equal("L", Retrieve(logic, "LOOKUP", Entity(""), ";ZNCOMDTM.COMBO_VALUE;ZNCOMDTM.COMBO_NAME1", "large").COMBO_VALUE);
				UID02605BE none = Retrieve(logic, "LOOKUP", Entity("SIZE"), "COMBO_NAME1", "blue");
				// A LOOKUP that finds nothing leaves the value empty and the status Unproven, and,
				// unlike the browse codes, adds no exception.
				Assert.Equal(new object[] { "", "Unproven", 0 }, new object[] { none.COMBO_VALUE, none.DATA_STATUS_CODE, none.Exceptions.Count });
				// CANCEL comes back Verified even for a code that has no entries.
				Assert.Equal("Verified", Retrieve(logic, "CANCEL", Entity("EMPTY")).DATA_STATUS_CODE);
			}
		}

		[Fact]
		public void AddNewStampsTheEntryAndRefusesADuplicate()
		{
			using (Screen screen = new Screen())
			{
				// This ZZDATA_RIGHT row for TRYALL supplies NORTH and 40. AddNew stamps both on
				// the entity and on the stored row.
				screen.Sql("INSERT INTO ZZDATA_RIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('TRYALL', 'ZNCOMDTM', 'NORTH', 40)");
				UID02605BM logic = Logic(screen);
				UID02605BE added = logic.AddNew(Entity("COLOR", "RED", "Red"));
				logic.Trans.Commit();
				Assert.Equal(new object[] { "Verified", "TRYALL", "NORTH" }, new object[] { added.DATA_STATUS_CODE, added.UZADD_USER, added.USECURITY_CODE1 });
				// Integer columns come back from the query as long, hence 40L.
				Assert.Equal(new object[] { "Red", "TRYALL", "NORTH", 40L }, screen.Sql("SELECT COMBO_NAME1, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT FROM ZNCOMDTM")[0]);
				// The same code and value are refused with DataExist even though the name differs.
				// An entry with no name fails with DataMiss alone.
				Assert.Equal(new[] { "COMBO_CODE DataExist" }, Errors(logic.AddNew(Entity("COLOR", "RED", "Again"))));
				Assert.Equal(new[] { "COMBO_NAME1 DataMiss" }, Errors(logic.AddNew(Entity("COLOR", "BLUE"))));
			}
		}

		[Fact]
		public void UpdateChangesTheEntryAndStampsIt()
		{
			using (Screen screen = new Screen())
			{
				screen.Entry("COLOR", "RED", "Red");
				UID02605BM logic = Logic(screen);
				UID02605BE changed = logic.Update(new UID02605BE { COMBO_CODE = "COLOR", COMBO_VALUE = "RED", COMBO_NAME1 = "Crimson", ORDINAL = 3 });
				logic.Trans.Commit();
				Assert.Equal(new object[] { "Verified", "TRYALL" }, new object[] { changed.DATA_STATUS_CODE, changed.UZCHG_USER });
				Assert.Equal(new object[] { "Crimson", 3L, "TRYALL" }, screen.Sql("SELECT COMBO_NAME1, ORDINAL, ZCHG_USER FROM ZNCOMDTM")[0]);
				// A code and value that have no row give DataNotFd on COMBO_CODE.
				Assert.Equal(new[] { "COMBO_CODE DataNotFd" }, Errors(logic.Update(Entity("COLOR", "BLUE", "Blue"))));
			}
		}

		[Fact]
		public void DeleteRemovesTheEntry()
		{
			using (Screen screen = new Screen())
			{
				screen.Entry("COLOR", "RED", "Red");
				UID02605BM logic = Logic(screen);
				Assert.Empty(logic.Delete(Entity("COLOR", "RED")).Exceptions);
				logic.Trans.Commit();
				Assert.Empty(screen.Sql("SELECT * FROM ZNCOMDTM"));
				Assert.Equal(new[] { "COMBO_CODE DataNotFd" }, Errors(logic.Delete(Entity("COLOR", "RED"))));
				// Without a value, Delete reports DataMiss on COMBO_VALUE rather than DataNotFd.
				Assert.Equal(new[] { "COMBO_VALUE DataMiss" }, Errors(logic.Delete(Entity("COLOR"))));
			}
		}

		[Fact]
		public void UserDefineHandsTheEntityBack()
		{
			using (Screen screen = new Screen())
			{
				UID02605BE entity = Entity("COLOR", "RED", "Red");
				Assert.Same(entity, Logic(screen).UserDefine(new XEventArgs { UDEF_CODE = "X" }, entity));
			}
		}

		[Fact]
		public void EachCallIsRefusedWithoutItsRight()
		{
			using (Screen screen = new Screen())
			{
				screen.Entry("COLOR", "RED", "Red");
				// NOBODY may neither search nor retrieve. The error names the screen UID02605B,
				// not a field.
				UID02605BM stranger = Logic(screen, "NOBODY");
				Assert.Equal(new[] { "UID02605B NotAccessRight" }, Errors(stranger.Search(new XEventArgs(), new UID02605BE())));
				Assert.Equal(new[] { "UID02605B NotAccessRight" }, Errors(Retrieve(stranger, "FIRST", new UID02605BE())));
				stranger.Trans.Close();
				// Each context is closed before the next logic is made on the same database.
				// TRYVIEW can read, but each change is refused with its own right code, and the
				// final query shows the Red row unchanged.
				UID02605BM viewer = Logic(screen, "TRYVIEW");
				Assert.Equal(new[] { "UID02605B NotAddnewRight" }, Errors(viewer.AddNew(Entity("COLOR", "BLUE", "Blue"))));
				Assert.Equal(new[] { "UID02605B NotUpdateRight" }, Errors(viewer.Update(Entity("COLOR", "RED", "Pink"))));
				Assert.Equal(new[] { "UID02605B NotDeleteRight" }, Errors(viewer.Delete(Entity("COLOR", "RED"))));
				viewer.Trans.Close();
				Assert.Equal(new object[] { "Red" }, screen.Sql("SELECT COMBO_NAME1 FROM ZNCOMDTM").Single());
			}
		}

		[Fact]
		public void DataRightsHideOtherRows()
		{
			using (Screen screen = new Screen())
			{
				// Limiting TRYALL to NORTH hides the SOUTH row. FIRST skips BLUE even though it
				// sorts first, and Update and Delete report BLUE as not found.
				screen.Sql("INSERT INTO ZZDATA_RIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('TRYALL', 'ZNCOMDTM', 'NORTH')");
				screen.Entry("COLOR", "BLUE", "Blue", "SOUTH");
				screen.Entry("COLOR", "RED", "Red", "NORTH");
				UID02605BM logic = Logic(screen);
				Assert.Equal("RED", Retrieve(logic, "FIRST", Entity("COLOR")).COMBO_VALUE);
				Assert.Equal(new[] { "COMBO_CODE DataNotFd" }, Errors(logic.Update(Entity("COLOR", "BLUE", "Navy"))));
				Assert.Equal(new[] { "COMBO_CODE DataNotFd" }, Errors(logic.Delete(Entity("COLOR", "BLUE"))));
			}
		}

		[Fact]
		public void RollBackDropsWhatWasNotCommitted()
		{
			using (Screen screen = new Screen())
			{
				UID02605BM logic = Logic(screen);
				// AddNew's result is neither checked nor committed before RollBack and Close.
				logic.AddNew(Entity("COLOR", "RED", "Red"));
				logic.Trans.RollBack();
				logic.Trans.Close();
				Assert.Empty(screen.Sql("SELECT * FROM ZNCOMDTM"));
			}
		}
	}
}
