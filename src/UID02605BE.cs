/*
 * Holds one row of the ZNCOMDTM table. Six properties carry AttributeMapping to its columns, while
 * the status, activity, security and audit fields travel with the row without any column mapping.
 * UID02605BUI reads DATA_STATUS_CODE and Exceptions on the returned entity to decide whether to
 * show it. PK_DATA packs the two key columns into one string, which the PICKUP branch of
 * UID02605BUI.OnRetrieve splits back apart.
 */
using Dot.StreamObject;
using Ixlelin.Framework;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel{
	/// <summary>
	///UID02605BE 的摘要說明
	/// </summary>
	public class UID02605BE:  EntityObject{

		/// <summary>
		/// Every string field starts as an empty string, so an untouched entity yields empty
		/// strings rather than null in PK_DATA and in the trace output.
		/// </summary>
		private string _COMBO_CODE  = "";
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_CODE")]
        public string COMBO_CODE
		{
            set { _COMBO_CODE = value; }
			get { return _COMBO_CODE;}
		}
		private string _COMBO_VALUE  = "";
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_VALUE")]
        public string COMBO_VALUE
		{
            set { _COMBO_VALUE = value; }
			get { return _COMBO_VALUE;}
		}
		private string _COMBO_NAME1  = "";
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME1")]
        public string COMBO_NAME1
		{
            set { _COMBO_NAME1 = value; }
			get { return _COMBO_NAME1;}
		}
		private string _COMBO_NAME2  = "";
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME2")]
        public string COMBO_NAME2
		{
            set { _COMBO_NAME2 = value; }
			get { return _COMBO_NAME2;}
		}
		private string _COMBO_NAME3  = "";
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME3")]
        public string COMBO_NAME3
		{
            set { _COMBO_NAME3 = value; }
			get { return _COMBO_NAME3;}
		}
		private string _COMBO_NAME4  = "";
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "COMBO_NAME4")]
        public string COMBO_NAME4
		{
            set { _COMBO_NAME4 = value; }
			get { return _COMBO_NAME4;}
		}
		private    int _ORDINAL  = 0;
        [AttributeMapping(TableName = "ZNCOMDTM", ColumnName = "ORDINAL")]
        public int ORDINAL
		{
            set { _ORDINAL = value; }
			get { return _ORDINAL;}
		}
		/// <summary>
		/// Problems from a model call are collected here. UID02605BUI treats an empty list as
		/// success, and hands the list to the view either way.
		/// </summary>
		public         List<LogisticException> Exceptions = new         List<LogisticException>();
		private string _DATA_ATVT_CODE = "";
		/// <summary>
		/// A fresh entity starts as "Unproven". OnRetrieve puts a retrieved entity into the view
		/// only when this reads "Verified", so it does not display a row the model leaves unmarked.
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";
		private string _ATVT_CODE = "";
		private string _P_DATA = "";
		private Wxf _Wxf=new Wxf();
		private string _USECURITY_CODE1 = "";
		private string _USECURITY_CODE2 = "";
		private string _USECURITY_CODE3 = "";
		private string _USECURITY_CODE4 = "";
		private string _USECURITY_CODE5 = "";
		private string _USECURITY_CODE6 = "";
		/// <summary>
		/// Starts at 50, and nothing else in this class reads or changes it.
		/// </summary>
		private int _USECURITY_RIGHT = 50;

        public string DATA_STATUS_CODE {
			set{ _DATA_STATUS_CODE =value;}
			get{ return _DATA_STATUS_CODE;}
		}
        public string DATA_ATVT_CODE {
			set{ _DATA_ATVT_CODE =value;}
			get{ return _DATA_ATVT_CODE;}
		}
        public string ATVT_CODE {
			set{ _ATVT_CODE =value;}
			get{ return _ATVT_CODE;}
		}
        public string P_DATA {
			set{ _P_DATA =value;}
			get{ return _P_DATA;}
		}
        public Wxf Wxf {
			set{ _Wxf =value;}
			get{ return _Wxf;}
		}
		/// <summary>
		/// Each "name=value" pair goes through ZZGeneral.Base64Encoder, and the two results are
		/// joined by "|". For COMBO_CODE "A" and COMBO_VALUE "1", the parts are the encodings of
		/// "COMBO_CODE=A" and "COMBO_VALUE=1". PICKUP reads the string back with '|' and '=' as
		/// separators and Base64 decoding turned on.
		/// </summary>
		public string PK_DATA {
			get{return
				ZZGeneral.Base64Encoder("COMBO_CODE="+COMBO_CODE)+"|"+
				ZZGeneral.Base64Encoder("COMBO_VALUE="+COMBO_VALUE)
				;}
		}

        public string USECURITY_CODE1
		{
			set { _USECURITY_CODE1 = value; }
			get { return _USECURITY_CODE1;}
		}
        public string USECURITY_CODE2
		{
			set { _USECURITY_CODE2 = value; }
			get { return _USECURITY_CODE2;}
		}
        public string USECURITY_CODE3
		{
			set { _USECURITY_CODE3 = value; }
			get { return _USECURITY_CODE3;}
		}
        public string USECURITY_CODE4
		{
			set { _USECURITY_CODE4 = value; }
			get { return _USECURITY_CODE4;}
		}
        public string USECURITY_CODE5
		{
			set { _USECURITY_CODE5 = value; }
			get { return _USECURITY_CODE5;}
		}
        public string USECURITY_CODE6
		{
			set { _USECURITY_CODE6 = value; }
			get { return _USECURITY_CODE6;}
		}
        public int USECURITY_RIGHT
		{
			set { _USECURITY_RIGHT = value; }
			get { return _USECURITY_RIGHT;}
		}
		/// <summary>
		/// The add and change audit fields are plain strings with no column mapping in this class.
		/// </summary>
		private string _UZADD_DATE = "";
        public string UZADD_DATE
		{
			set { _UZADD_DATE = value; }
			get { return _UZADD_DATE; }
		}
		private string _UZADD_USER = "";
        public string UZADD_USER
        {
			set { _UZADD_USER = value; }
			get { return _UZADD_USER; }
		}
		private string _UZCHG_DATE = "";
        public string UZCHG_DATE
		{
			set { _UZCHG_DATE = value; }
			get { return _UZCHG_DATE; }
		}
		private string _UZCHG_USER = "";
        public string UZCHG_USER
        {
			set { _UZCHG_USER = value; }
			get { return _UZCHG_USER; }
		}
	}
}
