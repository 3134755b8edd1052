/*
 * Maintains rows of the ZNCOMDTM table, identified by the pair COMBO_CODE and COMBO_VALUE, for
 * operation UID02605B: it validates and defaults input, fills a grid, moves through single records
 * and adds, updates and deletes rows. Initialize must run after the base class has set
 * ZZLiveBlock, Trans and ZZLOGON_ID, because it copies them into the helper objects and loads the
 * data access rights that later calls use. Each public operation first checks an operation right
 * through _DocsPermission. A failure is reported by adding a LogisticException to the entity's
 * Exceptions and returning the entity, not by throwing. Retrieves, Update and Delete each reassign
 * the shared objCondition field at the start of the call.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// CUID代碼        UID02605B
	/// 中文名稱        COMDTM 混合型代碼一覽表
	/// 作業代碼        UID02605B
	/// 作業中文名稱    COMDTM 混合型代碼一覽表
	/// 作業程式型態    WIN
	/// </summary>
	public class UID02605BM : BLogic
	{
		#region "物件宣告"
		/// <summary>
		/// 物件名稱宣告
		/// </summary>
		/// <remarks></remarks>
		const string ZFILE_NAME = "UID02605BM";
		/// <summary>
		/// Ixlelin 程式種類版別 STD-標準版,MIN-輕巧版,MAX-加強版
		/// </summary>
		const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// 交易物件與搜尋物件宣告
		/// </summary>
		/// <remarks></remarks>
		CriteriaRetrieve objRetrieveEntity;
		List<EntityObject> objEntityContainer;
		/// <summary>
		/// Shared condition. Retrieves, Update and Delete replace it before use, so its value from
		/// an earlier call is never reused.
		/// </summary>
		Condition objCondition = null;

		/// <summary>
		/// 公用程式庫物件宣告
		/// </summary>
		/// <remarks></remarks>
		ZZDefault objDefault = new ZZDefault();             //資料預設物件
		ZZDataPermission _DataPermission = new ZZDataPermission();                  //資料隔離物件
		ZZDocsPermission _DocsPermission = new ZZDocsPermission();                  //作業權限物件
		ZZSetting _Setting = new ZZSetting();           //系統設定物件
		XConvert _Convert = new XConvert();           //資料轉換物件

		public UID02605BM()
		{
			// The operation code that objDefault uses when Default asks it for field defaults.
			objDefault.UID_CODE = "UID02605B";
		}

		/// <summary>
		/// Copies the transaction, live block and logon id into every helper, then loads the data
		/// rights. Calling any operation before this leaves the helpers without a transaction.
		/// </summary>
		public void Initialize()
		{
			objDefault.ZZLiveBlock = this.ZZLiveBlock;
			objDefault.Trans = this.Trans;
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
			_Convert.ZZLiveBlock = this.ZZLiveBlock;
			_Convert.Trans = this.Trans;
			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			_DataPermission.TABLE_NAME = "ZNCOMDTM";
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			// Loads the data rights for the table set just above. It has to come after TABLE_NAME,
			// Trans and ZZLOGON_ID are assigned. AddNew later reloads the same rights in the same
			// way.
			_DataPermission.DataAccessRight();
			_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DocsPermission.Trans = this.Trans;
			_Setting.ZZLOGON_ID = this.ZZLOGON_ID;
			_Setting.Trans = this.Trans;
		}
		#endregion

		#region "驗證資料"
		/// <summary>
		/// 驗證所有需強制驗證的欄位是否有資料
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE Verify(UID02605BE _Entity)
		{
			// Trimming comes before the emptiness checks, so a code made only of spaces counts as
			// missing. COMBO_CODE and COMBO_VALUE must not be null, because calling Trim on null
			// throws. The trimmed values stay on the entity and are used as keys by AddNew and
			// Update.
			_Entity.COMBO_CODE = _Entity.COMBO_CODE.Trim();
			_Entity.COMBO_VALUE = _Entity.COMBO_VALUE.Trim();
			// The checks build up errors instead of returning at the first one, so a single call
			// can report up to three DataMiss errors.
			if (_Entity.COMBO_CODE.IsNullOrEmpty())
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataMiss", ""));
			}
			if (_Entity.COMBO_VALUE.IsNullOrEmpty())
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_VALUE","DataMiss", ""));
			}
			if (_Entity.COMBO_NAME1.IsNullOrEmpty())
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_NAME1","DataMiss", ""));
			}
			return _Entity;
		}
		/// <summary>
		/// 驗證所有需強制驗證的欄位是否有資料(集合)
		/// </summary>
		/// <param name="_Entitys"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public List<UID02605BE> Verify(List<UID02605BE> _Entitys)
		{
			// Returns a new list holding the same entity objects in the same order. Each entity is
			// changed in place by the single-entity Verify.
			List<UID02605BE> objVerifiedEntitys = new List<UID02605BE>();
			foreach (UID02605BE _Entity in _Entitys)
			{
				objVerifiedEntitys.Add(Verify(_Entity));
			}
			return objVerifiedEntitys;
		}
		#endregion

		#region "資料預設"
		/// <summary>
		/// 資料預設
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE Default(UID02605BE _Entity)
		{
			// Each field is replaced with what objDefault returns for that column name under the
			// operation code set in the constructor. COMBO_CODE is not defaulted.
			_Entity.COMBO_VALUE = objDefault.getDefault("COMBO_VALUE", _Entity.COMBO_VALUE);
			_Entity.COMBO_NAME1 = objDefault.getDefault("COMBO_NAME1", _Entity.COMBO_NAME1);
			_Entity.COMBO_NAME2 = objDefault.getDefault("COMBO_NAME2", _Entity.COMBO_NAME2);
			_Entity.COMBO_NAME3 = objDefault.getDefault("COMBO_NAME3", _Entity.COMBO_NAME3);
			_Entity.COMBO_NAME4 = objDefault.getDefault("COMBO_NAME4", _Entity.COMBO_NAME4);
			_Entity.ORDINAL = objDefault.getDefault("ORDINAL", _Entity.ORDINAL);
			return _Entity;
		}
		/// <summary>
		/// 資料預設(集合)
		/// </summary>
		/// <param name="_Entitys"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public List<UID02605BE> Default(List<UID02605BE> _Entitys)
		{
			List<UID02605BE> objDefaultEntitys = new List<UID02605BE>();
			foreach (UID02605BE _Entity in _Entitys)
			{
				objDefaultEntitys.Add(Default(_Entity));
			}
			return objDefaultEntitys;
		}
		#endregion

		#region "搜尋明細"
		/// <summary>
		/// 搜尋明細
		/// </summary>
		/// <param name="objEventArgs">搜尋事件參數</param>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE Search(XEventArgs objEventArgs, UID02605BE _Entity)
		{
			// Filling the grid needs the ACCESS right. Without it the entity comes back with no
			// Wxf assigned.
			if (!_DocsPermission.AccessRight("UID02605B", this.ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02605B","NotAccessRight", ""));
				return _Entity;
			}

			ZZSQLStatement objSQLStatement = new ZZSQLStatement();
			objSQLStatement.Trans = this.Trans;
			objSQLStatement.UID_CODE = "UID02605B";
			objSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
			// The SQL is limited to one row more than Top, while the reader at Top below uses Top
			// itself. For example, Top 50 gives a limit of 51 and a reader Top of 50.
			objSQLStatement.Restrict = objEventArgs.Top + 1;
			objSQLStatement.Process("QID02605B");
			ZZQLite objQLite = objSQLStatement.oZZQLite;

			// Three optional filter pairs come from the event data, each pairing a T key with its
			// V value, as in T1 with V1.
			objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
			objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
			objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
			// Make builds SQLStatement from the clauses added above, so it must come after every
			// AddXWhereClause call.
			objQLite.Make();

			QueryRows objQueryRows = new QueryRows(this.Trans);
			objQueryRows.CommandText = objQLite.SQLStatement;
			objQueryRows.Top = objEventArgs.Top;
			objQueryRows.Open();

			Wxf objWxf = new Wxf();
			// The grid columns are declared from the query's attribute mappings before any row is
			// added. The reader below also uses the order of these mappings as its column index.
			objWxf.XDeclareStart();
			foreach (AttributeMapping objAttribute in objQLite.AttributeMappings)
			{
				objWxf.XDeclare(objAttribute);
			}
			objWxf.XDeclareFinal();

			ZZCOLUMN objCOLUMN = new ZZCOLUMN();
			objCOLUMN.Trans = this.Trans;
			while (!objQueryRows.EOF)
			{
				objWxf.AddNew();
				// Each row gets its own key string. Every primary key column adds the Base64
				// encoding of "COLUMN=value", and the pieces are joined with "|". A row with key
				// columns COMBO_CODE "A" and COMBO_VALUE "1" gives
				// Base64("COMBO_CODE=A")|Base64("COMBO_VALUE=1").
				string strPk_Data = "";
				int i = 0;
				foreach (AttributeMapping objAttribute2 in objQLite.AttributeMappings)
				{
					// Reads by position, which assumes the select list has the same column order
					// as AttributeMappings.
					object objValue = objQueryRows[i];
					objWxf[objAttribute2.Name] = objValue;
					// Loads the column's metadata for every column of every row so that
					// PK_COLUMN_BIT reflects this column.
					objCOLUMN.getDefault(objAttribute2.TableName, objAttribute2.ColumnName);
					if (objCOLUMN.PK_COLUMN_BIT)
					{
						if (strPk_Data != "")
						{
							strPk_Data += "|";
						}
						strPk_Data += ZZGeneral.Base64Encoder(objAttribute2.ColumnName + "=" + objValue);
					}
					i++;
				}
				objWxf.PK_DATA = strPk_Data;
				objWxf.Update();

				objQueryRows.MoveNext();
			}
			objQueryRows.Close();

			_Entity.Wxf = objWxf;

			return _Entity;
		}
		#endregion

		#region "搜尋明細(集合)"
		/// <summary>
		/// 搜尋明細(集合)
		/// </summary>
		/// <param name="objEventArgs">搜尋事件參數</param>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE Retrieves(XEventArgs objEventArgs, UID02605BE _Entity)
		{
			// Shares a name with the field, but this local objRetrieveEntity hides it.
			// objCondition, however, is the shared field.
			int intTop = objEventArgs.Top;                  //查詢最大筆數
			if (!_DocsPermission.AccessRight("UID02605B", this.ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02605B","NotAccessRight", ""));
				return _Entity;
			}
			CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMDTMEntity));
			objRetrieveEntity.Top = intTop;
			objCondition = objRetrieveEntity.NewCondition();
			// The system setting gives the sort direction. LAST and PREV reverse it so that the
			// first row returned is the wanted neighbour.
			bool bolAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
			string strColumn, strValue, strWhereColumn;
			Condition objConditionOr;
			List<ZNCOMDTMEntity> objZNCOMDTMEntitys = null;
			switch (objEventArgs.UDEF_CODE)
			{
				case "FIRST":
					objRetrieveEntity.OrderBy("COMBO_CODE", bolAsc);
					break;
				case "LAST":
					objRetrieveEntity.OrderBy("COMBO_CODE", !bolAsc);
					break;
				// With P_DATA empty, NEXT compares COMBO_VALUE with the current value. Otherwise
				// it compares COMBO_CODE with P_DATA. For example, ascending with P_DATA "B" keeps
				// codes after "B" sorted ascending, so the first row is the next one.
				case "NEXT":
					if (_Entity.P_DATA == "")
					{
						if (bolAsc)
						{
							objCondition.GreaterThan("COMBO_VALUE", _Entity.COMBO_VALUE);
						}
						else
						{
							objCondition.LessThan("COMBO_VALUE", _Entity.COMBO_VALUE);
						}
					}
					else
					{
						if (bolAsc)
						{
							objCondition.GreaterThan("COMBO_CODE", _Entity.P_DATA);
						}
						else
						{
							objCondition.LessThan("COMBO_CODE", _Entity.P_DATA);
						}
					}
					objRetrieveEntity.OrderBy("COMBO_CODE", bolAsc);
					break;
				// PREV always compares COMBO_VALUE and ignores P_DATA, then sorts in reverse so
				// the nearest earlier row comes first.
				case "PREV":
					if (bolAsc)
					{
						objCondition.LessThan("COMBO_VALUE", _Entity.COMBO_VALUE);
					}
					else
					{
						objCondition.GreaterThan("COMBO_VALUE", _Entity.COMBO_VALUE);
					}
					objRetrieveEntity.OrderBy("COMBO_CODE", !bolAsc);
					break;
				case "CANCEL":
					objRetrieveEntity.OrderBy("COMBO_CODE", bolAsc);
					break;
				case "LOOKUP":
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
					strColumn = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					strValue = objEventArgs.Data["LOOKUP_DATA"];
					// The added separator means Split always returns a trailing empty item.
					// "COMBO_CODE" becomes ["COMBO_CODE", ""], so the loop runs twice, the second
					// time with an empty column name.
					strColumn += ";";
					string[] strArray = strColumn.Split(';');
					for (int i = 0; i < strArray.Length; i++)
					{
						strWhereColumn = strArray[i];
						// Data.Count counts every event-data entry. When both LOOKUP_COLUMN_NAME
						// and LOOKUP_DATA are present it is at least 2, so each column gets its
						// own nested condition.
						if (objEventArgs.Data.Count > 1)
						{
							objConditionOr = objCondition.NewCondition();
							objConditionOr.Expression(strWhereColumn, strValue);
						}
						else
						{
							objCondition.Expression(strWhereColumn, strValue);
						}
					}
					objRetrieveEntity.OrderBy("COMBO_CODE", bolAsc);
					break;
				case "ACTIVETAB":
					if (_Entity.COMBO_VALUE != "")
					{
						objCondition.Equals("COMBO_VALUE", _Entity.COMBO_VALUE);
					}
					objRetrieveEntity.OrderBy("COMBO_CODE", bolAsc);
					break;
				default :
					if (_Entity.COMBO_CODE != "")
					{
						objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
					}
					if (_Entity.COMBO_VALUE != "")
					{
						objCondition.Equals("COMBO_VALUE", _Entity.COMBO_VALUE);
					}
					objRetrieveEntity.OrderBy("COMBO_CODE", bolAsc);
					break;
			}

			// Data-permission restrictions are added to the conditions chosen above, so rows the
			// user may not see are never returned in any case.
			_DataPermission.AccessCondition(objCondition);
			// Added in every case, navigation included. For example, NEXT with COMBO_CODE "A"
			// looks only at rows with code "A" that pass the comparison.
			if (!_Entity.COMBO_CODE.IsNullOrEmpty())
			{
				objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
			}

			objZNCOMDTMEntitys = this.Trans.RetrieveEntitys<ZNCOMDTMEntity>(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objZNCOMDTMEntitys.Count);

			// An empty result is reported by case: DataEOF for NEXT, DataBOF for PREV and
			// DataBlank for FIRST or LAST. LOOKUP and ACTIVETAB return the entity unchanged, and
			// CANCEL is marked Verified with no data copied.
			if (objZNCOMDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else if (objZNCOMDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else if (objZNCOMDTMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataBlank", "DataBlank"));
				return _Entity;
			}
			else if (!(objZNCOMDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP"))
			{
				if (!(objZNCOMDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB"))
				{
					if (objZNCOMDTMEntitys.Count == 0)
					{
						if (objEventArgs.UDEF_CODE == "CANCEL")
						{
							_Entity.DATA_STATUS_CODE = "Verified";
						}
					}
					else
					{
						// Only the first row is used, so the ordering chosen in the switch decides
						// which record comes back.
						ZNCOMDTMEntity objEntity = objZNCOMDTMEntitys[0];
						ZZTrace.IXLELIN_DEBUG_LOG = true;
						_Entity.COMBO_CODE = objEntity.COMBO_CODE;
						_Entity.COMBO_VALUE = objEntity.COMBO_VALUE;
						_Entity.COMBO_NAME1 = objEntity.COMBO_NAME1;
						_Entity.COMBO_NAME2 = objEntity.COMBO_NAME2;
						_Entity.COMBO_NAME3 = objEntity.COMBO_NAME3;
						_Entity.COMBO_NAME4 = objEntity.COMBO_NAME4;
						_Entity.ORDINAL = objEntity.ORDINAL;

						// Audit dates are turned into strings for the entity, and the audit users
						// and security codes are copied as they are.
						_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
						_Entity.UZADD_USER = objEntity.ZADD_USER;
						_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
						_Entity.UZCHG_USER = objEntity.ZCHG_USER;
						_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
						_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
						_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
						_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
						_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
						_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
						_Entity.DATA_STATUS_CODE = "Verified";
					}
				}
			}
			return _Entity;
		}
		#endregion

		#region "新增"
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE AddNew(UID02605BE _Entity)
		{
			// Adding needs the ADDNEW right. Verify then trims the keys, so the duplicate check
			// below uses the trimmed values.
			if (!_DocsPermission.AccessRight("UID02605B", this.ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02605B","NotAddnewRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}
			ZNCOMDTMEntity objEntity = new ZNCOMDTMEntity();
			ZZHDKeyLib objHDKeyLib = new ZZHDKeyLib();
			objHDKeyLib.Trans = this.Trans;
			objEntity.COMBO_CODE = _Entity.COMBO_CODE;
			objEntity.COMBO_VALUE = _Entity.COMBO_VALUE;
			// Looks up a row by the two key fields. If the row exists the entity is marked
			// Verified and the add is refused with DataExist.
			this.Trans.RetrieveEntity(objEntity);
			if (objEntity.Verified)
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataExist", _Entity.COMBO_CODE));
				return _Entity;
			}
			objEntity.ZADD_DATE = DateTime.Now;
			objEntity.ZADD_USER = this.ZZLOGON_ID;
			// Reloads the data rights so the security codes written onto the new row come from the
			// user's current rights.
			_DataPermission.TABLE_NAME = "ZNCOMDTM";
			_DataPermission.DataAccessRight();
			objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			// Sends the audit and security values stamped on the new row back to the caller. The
			// change date and user have not been set on this new row.
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
			_Entity.UZADD_USER = objEntity.ZADD_USER;
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
			_Entity.UZCHG_USER = objEntity.ZCHG_USER;
			_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
			objEntity.COMBO_CODE = _Entity.COMBO_CODE;
			objEntity.COMBO_VALUE = _Entity.COMBO_VALUE;
			objEntity.COMBO_NAME1 = _Entity.COMBO_NAME1;
			objEntity.COMBO_NAME2 = _Entity.COMBO_NAME2;
			objEntity.COMBO_NAME3 = _Entity.COMBO_NAME3;
			objEntity.COMBO_NAME4 = _Entity.COMBO_NAME4;
			objEntity.ORDINAL = _Entity.ORDINAL;
			this.Trans.SaveChanges(objEntity);
			// The entity is marked Verified only after SaveChanges returns.
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}
		#endregion

		#region "異動"
		/// <summary>
		/// 異動
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE Update(UID02605BE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02605B", this.ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02605B","NotUpdateRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "UPDATE";
			// These checks run before Verify, which checks the same fields again after trimming.
			// An empty COMBO_CODE therefore ends up with two DataMiss errors.
			if (_Entity.COMBO_CODE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataMiss", ""));
			}
			if (_Entity.COMBO_VALUE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_VALUE","DataMiss", ""));
			}
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			EntityObject objUpdateEntity;
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMDTMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
			objCondition.Equals("COMBO_VALUE", _Entity.COMBO_VALUE);

			// Adds the update permission restrictions. A row the user may not update is not
			// retrieved and is reported as DataNotFd.
			_DataPermission.UpdateCondition(objCondition);
			objUpdateEntity = this.Trans.RetrieveEntity(objRetrieveEntity);

			if (objUpdateEntity != null)
			{
				ZNCOMDTMEntity objEntity = (ZNCOMDTMEntity)objUpdateEntity;
				if (objEntity.Verified)
				{
					objEntity.ZCHG_DATE = DateTime.Now;
					objEntity.ZCHG_USER = this.ZZLOGON_ID;
					// The keys are written back with the values they were found by, so Update
					// cannot change a row's COMBO_CODE or COMBO_VALUE.
					objEntity.COMBO_CODE = _Entity.COMBO_CODE;
					objEntity.COMBO_VALUE = _Entity.COMBO_VALUE;
					objEntity.COMBO_NAME1 = _Entity.COMBO_NAME1;
					objEntity.COMBO_NAME2 = _Entity.COMBO_NAME2;
					objEntity.COMBO_NAME3 = _Entity.COMBO_NAME3;
					objEntity.COMBO_NAME4 = _Entity.COMBO_NAME4;
					objEntity.ORDINAL = _Entity.ORDINAL;
					this.Trans.SaveChanges(objEntity);

					// The values are read back after SaveChanges, so the caller receives the new
					// change date and user.
					_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
					_Entity.UZADD_USER = objEntity.ZADD_USER;
					_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
					_Entity.UZCHG_USER = objEntity.ZCHG_USER;
					_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataNotFd", ""));
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataNotFd", ""));
			}
			return _Entity;
		}
		#endregion

		#region "刪除"
		/// <summary>
		/// 刪除
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public UID02605BE Delete(UID02605BE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02605B", this.ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02605B","NotDeleteRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "DELETE";
			// Unlike Update, Delete neither trims nor calls Verify. It stops at the first missing
			// key.
			if (_Entity.COMBO_CODE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataMiss", ""));
				return _Entity;
			}
			if (_Entity.COMBO_VALUE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_VALUE","DataMiss", ""));
				return _Entity;
			}

			EntityObject objDeleteEntity;
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMDTMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
			objCondition.Equals("COMBO_VALUE", _Entity.COMBO_VALUE);

			// Adds the delete permission restrictions, so a row outside the user's rights is
			// reported as DataNotFd rather than deleted.
			_DataPermission.DeleteCondition(objCondition);
			objDeleteEntity = this.Trans.RetrieveEntity(objRetrieveEntity);

			if (objDeleteEntity != null)
			{
				if (objDeleteEntity.Verified)
				{
					// The row is removed only if it was actually loaded. Neither a null result nor
					// an unverified entity reaches this call.
					this.Trans.DeleteEntity(objDeleteEntity);
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataNotFd", ""));
					return _Entity;
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("COMBO_CODE","DataNotFd", ""));
			}
			return _Entity;
		}
		#endregion

		#region "用戶自定義"
		/// <summary>
		/// 用戶自定義
		/// </summary>
		/// <param name="cMethod">使用者定義欄變數</param>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02605BE UserDefine(XEventArgs cMethod, UID02605BE _Entity)
		{
			// Performs no work and returns the entity unchanged, whatever the event arguments are.
			return _Entity;
		}
		#endregion
	}
}
