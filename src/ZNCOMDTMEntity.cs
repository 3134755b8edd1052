/*
 * Holds one row of table ZNCOMDTM as an EntityObject. Each property carries an AttributeMapping
 * that names the table and the column of the same name, and that mapping is how the data layer
 * pairs properties with columns. String properties start as "" rather than null, so a new entity
 * has empty text in each. The int and DateTime properties start at 0 and DateTime.MinValue.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// ZNCOMDTM: the entries of the drop-down list codes, one row per COMBO_CODE + COMBO_VALUE
	/// (the table's key, see ZNCOMDTM.sql).
	/// </summary>
	public class ZNCOMDTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_CODE")] public string COMBO_CODE { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_VALUE")] public string COMBO_VALUE { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME1")] public string COMBO_NAME1 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME2")] public string COMBO_NAME2 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME3")] public string COMBO_NAME3 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME4")] public string COMBO_NAME4 { get; set; } = "";
		/// <summary>
		/// ORDINAL is a plain int, so an entity whose ORDINAL was never set carries 0, which cannot
		/// be told apart from a stored 0.
		/// </summary>
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ORDINAL")] public int ORDINAL { get; set; }
		/// <summary>
		/// ZADD_DATE and ZCHG_DATE are non-nullable DateTime, so unset ones hold DateTime.MinValue,
		/// and nothing in this class fills them in.
		/// </summary>
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZADD_DATE")] public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZADD_USER")] public string ZADD_USER { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZCHG_DATE")] public DateTime ZCHG_DATE { get; set; }
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZCHG_USER")] public string ZCHG_USER { get; set; } = "";
		/// <summary>
		/// The six ZSECURITY_CODE columns and ZSECURITY_RIGHT each map one to one by name. This
		/// class holds them as plain values and checks none of them.
		/// </summary>
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_CODE1")] public string ZSECURITY_CODE1 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_CODE2")] public string ZSECURITY_CODE2 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_CODE3")] public string ZSECURITY_CODE3 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_CODE4")] public string ZSECURITY_CODE4 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_CODE5")] public string ZSECURITY_CODE5 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_CODE6")] public string ZSECURITY_CODE6 { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ZSECURITY_RIGHT")] public int ZSECURITY_RIGHT { get; set; }
	}
}
