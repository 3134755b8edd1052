/*
 * Builds and renders a web screen for maintaining ZNCOMDTM rows, each with a code, a value, four
 * names and an ordinal, together with a paged grid of matching rows. OnInit reads the session
 * status values and resolves the logon id and language from the live block. It then builds the
 * window, the quick-lookup options, the edit form (fixed fields, dynamic CDF fields,
 * permission-gated audit captions and hidden extras) and the grid panel. setValue copies control
 * text into the entity and getValue copies it back. Render must follow OnInit: it builds the
 * toolbar, filters and processes the grid, and writes the window as HTML.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
namespace Ixlelin.UserPanel
{
/// <summary>
/// Holds the controls, helpers and entity for one request; every helper that needs database access
/// receives the Trans created in OnInit.
/// </summary>
public class UID02605BV {
	/// <summary>
	/// Tag passed to ZZTrace in OnInit and Render so log lines can be traced back to this panel.
	/// </summary>
	private const string ZFILE_NAME = "UID02605BV";
	/// <summary>
	/// Handed to the grid panel as its ZZMUKI_EDITION before the panel's OnInit runs.
	/// </summary>
	private const string IXLELIN_EDITION = "MIN";
	/// <summary>
	/// Stays null until OnInit creates it and adds every edit control to it.
	/// </summary>
	private XForm oXForm;
	/// <summary>
	/// Created in OnInit from DbName and passed to the converter, captions, toolbar, buttons, grid
	/// and window; Render reuses it, so Render before OnInit has no connection to hand out.
	/// </summary>
	private StreamContext Trans;
	// Declare Field;
	private WebPanels objWebPanels = new WebPanels();
	private XEventArgs objXEventArgs = new XEventArgs();
	private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
	/// <summary>
	/// Status store filled from the HttpContext in OnInit; setValue treats an empty IsPostBack
	/// entry as a first request, and Render writes the view status and stage back into it.
	/// </summary>
	private XStatus _STATUS_DATA = new XStatus();		 
	/// <summary>
	/// Its Text is the search string; ZZLookup exposes it, and Render only applies a lookup filter
	/// when it is non-empty.
	/// </summary>
	private WebLookup _WebLookup = new WebLookup();
	/// <summary>
	/// Its Text names the column or columns to search; ZZWebOption exposes it and Render chooses
	/// the filter form from it.
	/// </summary>
	private WebOption _WebOption = new WebOption();
	private Window oWindow = new Window();
	// Declare Field;
	private WebBTNS objWebBTNS = new WebBTNS();        
	/// <summary>
	/// Grid panel named Wxf; OnInit configures it with query QID02605B and 15 rows per page, and
	/// Render filters and processes it.
	/// </summary>
	private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
	/// <summary>
	/// Audit and security captions are named and placed on the form only when AccessRight passes in
	/// OnInit, yet getValue fills their Text in every case.
	/// </summary>
	private WebCaption objZNCOMDTM_USECURITY_CODE1 = new WebCaption();
	private WebCaption objZNCOMDTM_USECURITY_CODE2 = new WebCaption();
	private WebCaption objZNCOMDTM_USECURITY_CODE3 = new WebCaption();
	private WebCaption objZNCOMDTM_USECURITY_CODE4 = new WebCaption();
	private WebCaption objZNCOMDTM_USECURITY_CODE5 = new WebCaption();
	private WebCaption objZNCOMDTM_USECURITY_CODE6 = new WebCaption();
	private WebCaption objZNCOMDTM_UZADD_DATE = new WebCaption();
	private WebCaption objZNCOMDTM_UZADD_USER = new WebCaption();
	private WebCaption objZNCOMDTM_UZCHG_DATE = new WebCaption();
	private WebCaption objZNCOMDTM_UZCHG_USER = new WebCaption();
	private WebCaption objZNCOMDTM_USECURITY_RIGHT = new WebCaption();
	private WebCaption objZNCOMDTM_USTAGE_CODE = new WebCaption();
	/// <summary>
	/// Hidden box for the VFS directory code, placed on the form with STATUS_CODE HIDDEN.
	/// </summary>
	private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
	private WebCaption objZNCOMDTM_XUID_CODE = new WebCaption();
	/// <summary>
	/// Collects every dynamic CDF control created in OnInit, in the order ZZCDF returns them.
	/// </summary>
	private System.Collections.Generic.List<AComponent> _ZZCDFElect = new System.Collections.Generic.List<AComponent>();
	/// <summary>
	/// Passed to the window just before it renders.
	/// </summary>
	public System.Collections.Generic.List<LogisticException> Exceptions = new System.Collections.Generic.List<LogisticException>();
	private string _ATVT_CODE = "";
	
	/// <summary>
	/// OnInit assigns the same literal again, so setting this field beforehand has no effect.
	/// </summary>
	private string UID_CODE = "UID02605B";
	private string _DbName = "";
	/// <summary>
	/// Exposed through DATA_STATUS_CODE; the toolbar and button sets in Render use the entity's
	/// DATA_STATUS_CODE, not this field.
	/// </summary>
	private string _DATA_STATUS_CODE = "NONE";
	
	
	private string _LOGON_LANG = "";
	private string _ZZLiveBlock = "";     
	private string _ZZEventOpts = "";            
	private string _ZZVIEW_STATUS_CODE = "";
	private string _ZZVIEW_STAGEU_CODE = "";
	private string _ZZEventStatus = "";
	private string _ZZEventStage = "";   
	private string _ZZEventArgs = "";
	private string _ZZLOGON_ID = "";
	
	// Declare Util  ; 
	private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();  	
	private ZZCaptions _Captions = new ZZCaptions();
	/// <summary>
	/// Entity shared by setValue, getValue and Render (which reads DATA_STATUS_CODE and PK_DATA);
	/// the Entity property can swap it.
	/// </summary>
	private UID02605BE _UID02605BEntity = new UID02605BE();
	// Declare Field;
	private WebTextBox objZNCOMDTM_COMBO_CODE = new WebTextBox();
	private WebTextBox objZNCOMDTM_COMBO_VALUE = new WebTextBox();
	private WebTextBox objZNCOMDTM_COMBO_NAME1 = new WebTextBox();
	private WebTextBox objZNCOMDTM_COMBO_NAME2 = new WebTextBox();
	private WebTextBox objZNCOMDTM_COMBO_NAME3 = new WebTextBox();
	private WebTextBox objZNCOMDTM_COMBO_NAME4 = new WebTextBox();
	/// <summary>
	/// Ordinal input; setValue converts its text with _Convert.ToInt and getValue writes the number
	/// back as a string.
	/// </summary>
	private WebDigitBox objZNCOMDTM_ORDINAL = new WebDigitBox();	
	/// <summary>
	/// Does nothing; all setup happens in OnInit, which must run before any other method.
	/// </summary>
	public UID02605BV() {
		
		} public void setValue(){
			
			// Copies control text into the entity. On a first request (IsPostBack empty), a
			// non-empty XRequest value for lnk_ZNCOMDTM_COMBO_CODE or lnk_ZNCOMDTM_COMBO_VALUE
			// overrides the box; for example, a value A1 for the code key sets COMBO_CODE to A1
			// whatever the box holds.
			_UID02605BEntity.COMBO_CODE = _Convert.ToString(objZNCOMDTM_COMBO_CODE.Text);
			if(_STATUS_DATA["IsPostBack"] == ""){		
				if(Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_ZNCOMDTM_COMBO_CODE") != ""){
					_UID02605BEntity.COMBO_CODE = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_ZNCOMDTM_COMBO_CODE");
				}			
			}
			_UID02605BEntity.COMBO_VALUE = _Convert.ToString(objZNCOMDTM_COMBO_VALUE.Text);
			if(_STATUS_DATA["IsPostBack"] == ""){		
				if(Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_ZNCOMDTM_COMBO_VALUE") != ""){
					_UID02605BEntity.COMBO_VALUE = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_ZNCOMDTM_COMBO_VALUE");
				}			
			}
			// The names and the ordinal have no override and always come from their controls.
			_UID02605BEntity.COMBO_NAME1 = _Convert.ToString(objZNCOMDTM_COMBO_NAME1.Text);
			_UID02605BEntity.COMBO_NAME2 = _Convert.ToString(objZNCOMDTM_COMBO_NAME2.Text);
			_UID02605BEntity.COMBO_NAME3 = _Convert.ToString(objZNCOMDTM_COMBO_NAME3.Text);
			_UID02605BEntity.COMBO_NAME4 = _Convert.ToString(objZNCOMDTM_COMBO_NAME4.Text);
			_UID02605BEntity.ORDINAL = _Convert.ToInt(objZNCOMDTM_ORDINAL.Text);
						
		} public void getValue(){
			
			// Publishes the key pair into panel UID02605B first, then fills the edit boxes; the
			// grid filter in Render reads XCOMBO_CODE from panel UID02605A, not from the entry
			// written here.
			objWebPanels["UID02605B","XCOMBO_CODE"] =  _Convert.ToString(_UID02605BEntity.COMBO_CODE);
			objWebPanels["UID02605B","XCOMBO_VALUE"] =  _Convert.ToString(_UID02605BEntity.COMBO_VALUE);
			objZNCOMDTM_COMBO_CODE.Text = _Convert.ToString(_UID02605BEntity.COMBO_CODE);
			objZNCOMDTM_COMBO_VALUE.Text = _Convert.ToString(_UID02605BEntity.COMBO_VALUE);
			objZNCOMDTM_COMBO_NAME1.Text = _Convert.ToString(_UID02605BEntity.COMBO_NAME1);
			objZNCOMDTM_COMBO_NAME2.Text = _Convert.ToString(_UID02605BEntity.COMBO_NAME2);
			objZNCOMDTM_COMBO_NAME3.Text = _Convert.ToString(_UID02605BEntity.COMBO_NAME3);
			objZNCOMDTM_COMBO_NAME4.Text = _Convert.ToString(_UID02605BEntity.COMBO_NAME4);
			objZNCOMDTM_ORDINAL.Text = _Convert.ToString(_UID02605BEntity.ORDINAL);

			// Audit and security values are assigned straight from the entity without going
			// through _Convert; only USECURITY_RIGHT is turned into a string.
			objZNCOMDTM_USECURITY_CODE1.Text=_UID02605BEntity.USECURITY_CODE1;
			objZNCOMDTM_USECURITY_CODE2.Text=_UID02605BEntity.USECURITY_CODE2;
			objZNCOMDTM_USECURITY_CODE3.Text=_UID02605BEntity.USECURITY_CODE3;
			objZNCOMDTM_USECURITY_CODE4.Text=_UID02605BEntity.USECURITY_CODE4;
			objZNCOMDTM_USECURITY_CODE5.Text=_UID02605BEntity.USECURITY_CODE5;
			objZNCOMDTM_USECURITY_CODE6.Text=_UID02605BEntity.USECURITY_CODE6;
			objZNCOMDTM_USECURITY_RIGHT.Text=_UID02605BEntity.USECURITY_RIGHT.ToString();
			objZNCOMDTM_UZADD_DATE.Text=_UID02605BEntity.UZADD_DATE;
			objZNCOMDTM_UZADD_USER.Text=_UID02605BEntity.UZADD_USER;
			objZNCOMDTM_UZCHG_DATE.Text=_UID02605BEntity.UZCHG_DATE;
			objZNCOMDTM_UZCHG_USER.Text=_UID02605BEntity.UZCHG_USER;						
		} public void OnInit(HttpContext objHttpContext){
			
			// Claim DbName from session hiding on browser
			UID_CODE = "UID02605B";
			// DbName comes from ZZGeneral.DbName() and overwrites any value set through the
			// property; Trans and every component below depend on it, so this must come first.
			DbName = Ixlelin.Framework.Util.ZZGeneral.DbName();
			
			// Create status data  
			_STATUS_DATA.OnInit(objHttpContext);
			             
			// Records this screen's UID and query code in the status data that Render later hands
			// to the window as WindowsStatus.
			this._STATUS_DATA["ZZXUID_CODE"] = UID_CODE;                                  
			this._STATUS_DATA["ZZUSQL_CODE"] = "QID02605B";   	
			
			// Pulls event and view values from the status data into properties; Render writes
			// ZZVIEW_STATUS_CODE and ZZVIEW_STAGEU_CODE back after rendering decisions.
			ZZEventOpts =this._STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock =this._STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG =this._STATUS_DATA["LOGON_LANG"];
			ZZEventStatus =this._STATUS_DATA["ZZEventStatus"];		
			ZZEventStage =this._STATUS_DATA["ZZEventStage"];
			ZZEventArgs =this._STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE =this._STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE =this._STATUS_DATA["ZZVIEW_STAGEU_CODE"];			
			                                  
			// Opened only after DbName is known; all later helpers receive this same instance.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);         
			Ixlelin.Framework.XLiveManagement _XLiveManagement = Ixlelin.Framework.XLiveManagement.getInstance(); 
			_XLiveManagement.DbName = DbName;	
			// The logon id comes from the live block named by ZZLiveBlock and decides the
			// AccessRight check below; the language falls back to the live block only when the
			// status data gave an empty one.
			ZZLOGON_ID = _XLiveManagement[ZZLiveBlock].getValue("LOGON_ID");  
			if(LOGON_LANG == ""){
			LOGON_LANG = _XLiveManagement[ZZLiveBlock].getValue("LOGON_LANG"); 
			}
			// The converter needs the live block and Trans before setValue or getValue use it.
			_Convert.ZZLiveBlock = ZZLiveBlock;   
			_Convert.Trans = Trans;
			// Create Captions;
			_Captions = new ZZCaptions();	
			_Captions.DbName = DbName;
			  
			// Declare component;           
			_DocsPermission.Trans = Trans;
			// Builds the panel set for UID_CODE and replaces objWebPanels with it, so getValue and
			// Render write into these panels.
			Ixlelin.Framework.UI.dbTab _dbTab = new Ixlelin.Framework.UI.dbTab();
			_dbTab.UID_CODE = UID_CODE;
			_dbTab.Trans = Trans;
			_dbTab.Create();  
			objWebPanels = _dbTab.Panels;
			
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
 
			// Reads the ZZLOOKUP_ANY_COLUMN switch below, defaulting to YES.
			Ixlelin.Framework.ZZSetting _Setting = new Ixlelin.Framework.ZZSetting();
			_Setting.Trans = Trans;
			  
			_Captions.LoadCaption();
			// Lookup Control ... 
			_WebOption.Name = "Txt_Quick_Field";		
			_WebOption.STATUS_CODE = "VIEW";		
			_WebOption.VIEW_STATUS_CODE = "VIEW";		
			bool EnaFlag = _Setting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES"); 					
			if(EnaFlag){
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";		
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";					
			}
			// Keys are table.column names, the same six that Render joins into its any-column
			// list.
			_WebOption.Add("ZNCOMDTM.COMBO_CODE",_Captions.Caption(UID_CODE,"lbl_COMBO_CODE"));
			_WebOption.Add("ZNCOMDTM.COMBO_VALUE",_Captions.Caption(UID_CODE,"lbl_COMBO_VALUE"));
			_WebOption.Add("ZNCOMDTM.COMBO_NAME1",_Captions.Caption(UID_CODE,"lbl_COMBO_NAME1"));
			_WebOption.Add("ZNCOMDTM.COMBO_NAME2",_Captions.Caption(UID_CODE,"lbl_COMBO_NAME2"));
			_WebOption.Add("ZNCOMDTM.COMBO_NAME3",_Captions.Caption(UID_CODE,"lbl_COMBO_NAME3"));
			_WebOption.Add("ZNCOMDTM.COMBO_NAME4",_Captions.Caption(UID_CODE,"lbl_COMBO_NAME4"));
			
			// The lookup uses query QDD02605B and carries the option list, so both reach the
			// window together.
			_WebLookup.UGET_CODE = "QDD02605B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);
			// Setup Option 
			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			
			// Loaded for this UID now and processed near the end of OnInit, after all fields are
			// on the form.
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;
			
			ZZCDF _ZZCDF = new ZZCDF();
			_ZZCDF.UID_CODE = UID_CODE;
			_ZZCDF.Trans = Trans;    
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			// The fixed fields share one pattern: Index runs 102000 to 108000 in steps of 1000,
			// and the code, value and first name are compulsory. STATUS_CODE is empty for the
			// code, ADDNEW for the value and ADDNEW,UPDATE for the rest.
			objZNCOMDTM_COMBO_CODE.Name = "Txt_ZNCOMDTM_COMBO_CODE";
			objZNCOMDTM_COMBO_CODE.OnBlurEvents = "";
			// At most 12 characters for the code, 18 for the value, 40 for each name and 10 for
			// the ordinal.
			objZNCOMDTM_COMBO_CODE.Length = 12 ;
			objZNCOMDTM_COMBO_CODE.Height = 0;
			objZNCOMDTM_COMBO_CODE.Decimal_Point = 0;
			objZNCOMDTM_COMBO_CODE.STATUS_CODE = "";
			objZNCOMDTM_COMBO_CODE.Compulsory = true;
			objZNCOMDTM_COMBO_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_CODE");
			objZNCOMDTM_COMBO_CODE.COLSPAN = 1;
			objZNCOMDTM_COMBO_CODE.ROWSPAN = 1;
			objZNCOMDTM_COMBO_CODE.Index = 102000;
			objZNCOMDTM_COMBO_CODE.NEW_LINE = true;
			objZNCOMDTM_COMBO_CODE.NEW_CELL = true;
			objZNCOMDTM_COMBO_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_COMBO_CODE);
			objZNCOMDTM_COMBO_VALUE.Name = "Txt_ZNCOMDTM_COMBO_VALUE";
			objZNCOMDTM_COMBO_VALUE.OnBlurEvents = "";
			objZNCOMDTM_COMBO_VALUE.Length = 18 ;
			objZNCOMDTM_COMBO_VALUE.Height = 0;
			objZNCOMDTM_COMBO_VALUE.Decimal_Point = 0;
			objZNCOMDTM_COMBO_VALUE.STATUS_CODE = "ADDNEW";
			objZNCOMDTM_COMBO_VALUE.Compulsory = true;
			objZNCOMDTM_COMBO_VALUE.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_VALUE");
			objZNCOMDTM_COMBO_VALUE.COLSPAN = 1;
			objZNCOMDTM_COMBO_VALUE.ROWSPAN = 1;
			objZNCOMDTM_COMBO_VALUE.Index = 103000;
			objZNCOMDTM_COMBO_VALUE.NEW_LINE = true;
			objZNCOMDTM_COMBO_VALUE.NEW_CELL = true;
			objZNCOMDTM_COMBO_VALUE.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_COMBO_VALUE);
			objZNCOMDTM_COMBO_NAME1.Name = "Txt_ZNCOMDTM_COMBO_NAME1";
			objZNCOMDTM_COMBO_NAME1.OnBlurEvents = "";
			objZNCOMDTM_COMBO_NAME1.Length = 40 ;
			objZNCOMDTM_COMBO_NAME1.Height = 0;
			objZNCOMDTM_COMBO_NAME1.Decimal_Point = 0;
			objZNCOMDTM_COMBO_NAME1.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMDTM_COMBO_NAME1.Compulsory = true;
			objZNCOMDTM_COMBO_NAME1.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME1");
			objZNCOMDTM_COMBO_NAME1.COLSPAN = 1;
			objZNCOMDTM_COMBO_NAME1.ROWSPAN = 1;
			objZNCOMDTM_COMBO_NAME1.Index = 104000;
			objZNCOMDTM_COMBO_NAME1.NEW_LINE = true;
			objZNCOMDTM_COMBO_NAME1.NEW_CELL = true;
			objZNCOMDTM_COMBO_NAME1.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_COMBO_NAME1);
			objZNCOMDTM_COMBO_NAME2.Name = "Txt_ZNCOMDTM_COMBO_NAME2";
			objZNCOMDTM_COMBO_NAME2.OnBlurEvents = "";
			objZNCOMDTM_COMBO_NAME2.Length = 40 ;
			objZNCOMDTM_COMBO_NAME2.Height = 0;
			objZNCOMDTM_COMBO_NAME2.Decimal_Point = 0;
			objZNCOMDTM_COMBO_NAME2.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMDTM_COMBO_NAME2.Compulsory = false;
			objZNCOMDTM_COMBO_NAME2.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME2");
			objZNCOMDTM_COMBO_NAME2.COLSPAN = 1;
			objZNCOMDTM_COMBO_NAME2.ROWSPAN = 1;
			objZNCOMDTM_COMBO_NAME2.Index = 105000;
			objZNCOMDTM_COMBO_NAME2.NEW_LINE = true;
			objZNCOMDTM_COMBO_NAME2.NEW_CELL = true;
			objZNCOMDTM_COMBO_NAME2.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_COMBO_NAME2);
			objZNCOMDTM_COMBO_NAME3.Name = "Txt_ZNCOMDTM_COMBO_NAME3";
			objZNCOMDTM_COMBO_NAME3.OnBlurEvents = "";
			objZNCOMDTM_COMBO_NAME3.Length = 40 ;
			objZNCOMDTM_COMBO_NAME3.Height = 0;
			objZNCOMDTM_COMBO_NAME3.Decimal_Point = 0;
			objZNCOMDTM_COMBO_NAME3.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMDTM_COMBO_NAME3.Compulsory = false;
			objZNCOMDTM_COMBO_NAME3.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME3");
			objZNCOMDTM_COMBO_NAME3.COLSPAN = 1;
			objZNCOMDTM_COMBO_NAME3.ROWSPAN = 1;
			objZNCOMDTM_COMBO_NAME3.Index = 106000;
			objZNCOMDTM_COMBO_NAME3.NEW_LINE = true;
			objZNCOMDTM_COMBO_NAME3.NEW_CELL = true;
			objZNCOMDTM_COMBO_NAME3.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_COMBO_NAME3);
			objZNCOMDTM_COMBO_NAME4.Name = "Txt_ZNCOMDTM_COMBO_NAME4";
			objZNCOMDTM_COMBO_NAME4.OnBlurEvents = "";
			objZNCOMDTM_COMBO_NAME4.Length = 40 ;
			objZNCOMDTM_COMBO_NAME4.Height = 0;
			objZNCOMDTM_COMBO_NAME4.Decimal_Point = 0;
			objZNCOMDTM_COMBO_NAME4.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMDTM_COMBO_NAME4.Compulsory = false;
			objZNCOMDTM_COMBO_NAME4.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME4");
			objZNCOMDTM_COMBO_NAME4.COLSPAN = 1;
			objZNCOMDTM_COMBO_NAME4.ROWSPAN = 1;
			objZNCOMDTM_COMBO_NAME4.Index = 107000;
			objZNCOMDTM_COMBO_NAME4.NEW_LINE = true;
			objZNCOMDTM_COMBO_NAME4.NEW_CELL = true;
			objZNCOMDTM_COMBO_NAME4.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_COMBO_NAME4);
			objZNCOMDTM_ORDINAL.Name = "Txt_ZNCOMDTM_ORDINAL";
			objZNCOMDTM_ORDINAL.OnBlurEvents = "";
			objZNCOMDTM_ORDINAL.Length = 10 ;
			objZNCOMDTM_ORDINAL.Height = 0;
			objZNCOMDTM_ORDINAL.Decimal_Point = 0;
			objZNCOMDTM_ORDINAL.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMDTM_ORDINAL.Compulsory = false;
			objZNCOMDTM_ORDINAL.Caption = _Captions.Caption(UID_CODE,"lbl_ORDINAL");
			objZNCOMDTM_ORDINAL.COLSPAN = 1;
			objZNCOMDTM_ORDINAL.ROWSPAN = 1;
			objZNCOMDTM_ORDINAL.Index = 108000;
			objZNCOMDTM_ORDINAL.NEW_LINE = true;
			objZNCOMDTM_ORDINAL.NEW_CELL = true;
			objZNCOMDTM_ORDINAL.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMDTM_ORDINAL);
			// Each row in ZZCDFS becomes one extra control on the form.
			_ZZCDF.Process();  // ตรวจสอบดู CDF เพิ่มเติม 
			foreach(VContexts _VContexts in _ZZCDF.ZZCDFS){
				// Create CDF 
				AComponent objXCDF;                          
				// The type code picks the control: D gives a date box, L a check box, N a float
				// box, and any other code, such as X or empty, a text box.
				if(_VContexts.getValue("CDF_TP_CODE") == "D" ){
					objXCDF = new WebDateBox();	
				} else if(_VContexts.getValue("CDF_TP_CODE") == "L" ){      
					objXCDF = new WebCheckBox();		
				} else if(_VContexts.getValue("CDF_TP_CODE") == "N" ){
					objXCDF = new WebFloatBox();	
				} else {
					objXCDF = new WebTextBox();				
				}
				// The name is built from the CDF code; for example, CDF_CODE C01 gives
				// Txt_CDF_C01.
				objXCDF.Name = "Txt_CDF_" + _VContexts.getValue("CDF_CODE");  
				objXCDF.Length = _VContexts.getInteger("CDF_LENGTH");
				// Height is 1 here, while the fixed fields use 0.
				objXCDF.Height = 1; 
				objXCDF.Decimal_Point = _VContexts.getInteger("DECIMAL_POINT");
				objXCDF.STATUS_CODE =  _VContexts.getValue("STATUS_CODE");
				// A non-nullable column makes the control compulsory, and a nullable one leaves it
				// optional.
				objXCDF.Compulsory = !_VContexts.getBoolean("COLUMN_NULLABLE");
				// With a LABEL_ID the caption is looked up in the loaded captions; otherwise
				// CDF_NAME01 is shown as is.
				if(_VContexts.getValue("LABEL_ID") != ""){   
					objXCDF.Caption = _Captions.Caption(UID_CODE,_VContexts.getValue("LABEL_ID"));   	
				}else{
					objXCDF.Caption = _VContexts.getValue("CDF_NAME01");
				}              
				objXCDF.COLSPAN = 1;
				objXCDF.ROWSPAN = 1;
				// Index comes from the row's ORDINAL, whereas the fixed fields use 102000 to
				// 108000.
				objXCDF.Index = _VContexts.getInteger("ORDINAL");
				objXCDF.NEW_LINE = true;
				objXCDF.NEW_CELL = true;
				objXCDF.LINE_REVEAL = false;
				this._ZZCDFElect.Add(objXCDF);
				// Add CDF to Form
				oXForm.AddObject(objXCDF);    
			}  
			// The audit captions go on the form through AuthObject, and only when AccessRight
			// passes for this logon id and SECURITY_CODE. NEW_LINE is set true on CODE1, CODE3,
			// CODE5, RIGHT, UZADD_DATE and UZCHG_DATE and false on USTAGE_CODE; the rest keep
			// their default.
			if(_DocsPermission.AccessRight(UID_CODE,this.ZZLOGON_ID,"SECURITY_CODE")){
				this.objZNCOMDTM_USECURITY_CODE1.NEW_LINE = true;
				this.objZNCOMDTM_USECURITY_CODE1.Name = "Txt_ZNCOMDTM_USECURITY_CODE1";
				this.objZNCOMDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_CODE1);
				this.objZNCOMDTM_USECURITY_CODE2.Name = "Txt_ZNCOMDTM_USECURITY_CODE2";
				this.objZNCOMDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_CODE2);
				this.objZNCOMDTM_USECURITY_CODE3.NEW_LINE = true;
				this.objZNCOMDTM_USECURITY_CODE3.Name = "Txt_ZNCOMDTM_USECURITY_CODE3";
				this.objZNCOMDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_CODE3);
				this.objZNCOMDTM_USECURITY_CODE4.Name = "Txt_ZNCOMDTM_USECURITY_CODE4";
				this.objZNCOMDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_CODE4);
				this.objZNCOMDTM_USECURITY_CODE5.NEW_LINE = true;
				this.objZNCOMDTM_USECURITY_CODE5.Name = "Txt_ZNCOMDTM_USECURITY_CODE5";
				this.objZNCOMDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_CODE5);
				this.objZNCOMDTM_USECURITY_CODE6.Name = "Txt_ZNCOMDTM_USECURITY_CODE6";
				this.objZNCOMDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_CODE6);
				this.objZNCOMDTM_USECURITY_RIGHT.NEW_LINE = true;
				this.objZNCOMDTM_USECURITY_RIGHT.Name = "Txt_ZNCOMDTM_USECURITY_RIGHT";
				this.objZNCOMDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(this.objZNCOMDTM_USECURITY_RIGHT);
				this.objZNCOMDTM_USTAGE_CODE.NEW_LINE = false;
				this.objZNCOMDTM_USTAGE_CODE.Name = "Txt_ZNCOMDTM_USTAGE_CODE";
				this.objZNCOMDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(this.objZNCOMDTM_USTAGE_CODE);
				this.objZNCOMDTM_UZADD_DATE.NEW_LINE = true;
				this.objZNCOMDTM_UZADD_DATE.Name = "Txt_ZNCOMDTM_UZADD_DATE";
				this.objZNCOMDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(this.objZNCOMDTM_UZADD_DATE);
				this.objZNCOMDTM_UZADD_USER.Name = "Txt_ZNCOMDTM_UZADD_USER";
				this.objZNCOMDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(this.objZNCOMDTM_UZADD_USER);
				this.objZNCOMDTM_UZCHG_DATE.NEW_LINE = true;
				this.objZNCOMDTM_UZCHG_DATE.Name = "Txt_ZNCOMDTM_UZCHG_DATE";
				this.objZNCOMDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(this.objZNCOMDTM_UZCHG_DATE);
				this.objZNCOMDTM_UZCHG_USER.Name = "Txt_ZNCOMDTM_UZCHG_USER";
				this.objZNCOMDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(this.objZNCOMDTM_UZCHG_USER);			
			}
		// VFS Project;
		this.objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
		this.objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
		this.objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
		this.objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
		this.objDATA_VFS_UXDIR_CODE.Index = 102002;			
		this.objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
		oXForm.AddObject(this.objDATA_VFS_UXDIR_CODE);
		// UserID Caption  
		this.objZNCOMDTM_XUID_CODE.NEW_LINE = true;
		this.objZNCOMDTM_XUID_CODE.Name = "Txt_ZNCOMDTM_XUID_CODE";
		this.objZNCOMDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
		this.objZNCOMDTM_XUID_CODE.Text = UID_CODE;
		oXForm.AuthObject(this.objZNCOMDTM_XUID_CODE);
		_Captions.Caption(UID_CODE,"lbl_XUID_CODE");			

		// Dependencies are processed only after all fixed, CDF and extra fields have been added to
		// the form.
		objXDepend.Process();
		oXForm.AddXDepend(objXDepend.Depends);
		// Add WebForm to Window;
		oWindow.AddWebForm(oXForm);              
		// WxF 
		_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
		// The grid's properties are set before its own OnInit; WxfLook_Up is set afterwards.
		_WebCellsPanel.Name = "Wxf";
		_WebCellsPanel.UID_CODE = UID_CODE;
		_WebCellsPanel.USQL_CODE = "QID02605B";
		_WebCellsPanel.STATUS_CODE = "VIEW"; 

		_WebCellsPanel.IsRender = true;
		_WebCellsPanel.DbName = DbName;
		_WebCellsPanel.PageSize = 15 ;
	    _WebCellsPanel.OnInit(objHttpContext);
		_WebCellsPanel.WxfLook_Up = true;
		// The grid joins the window only if USQL_CODE is still non-empty after the grid's OnInit.
		if(_WebCellsPanel.USQL_CODE != "") {	
			oWindow.AddWxfPanel(_WebCellsPanel);	
		} 
		oWindow.DbName = DbName;
		// The window initialises last, after its panels, lookup, form and grid are attached.
		oWindow.OnInit(objHttpContext); 
		
	} public void Render(HtmlTextWriter objTextWriter){     
			
		// Publishes the grid's view status and the current stage into panel UID02605B before
		// buttons are built.
		objWebPanels.setValue("UID02605B","view_status",_WebCellsPanel.VIEW_STATUS);
		objWebPanels["UID02605B","stage"] = ZZVIEW_STAGEU_CODE;
		
    	// The BASIC buttons depend on the entity's DATA_STATUS_CODE; their result replaces
    	// objWebBTNS.
    	dbToolbar toolbar = new dbToolbar();
        toolbar.BTNS_CODE = "BASIC;";
        toolbar.UID_CODE = UID_CODE;
        toolbar.Trans = Trans;                 
        toolbar.DATA_STATUS_CODE = _UID02605BEntity.DATA_STATUS_CODE;
        toolbar.Process(); 
        objWebBTNS  = toolbar.XWebBTNS;         

		// Builds the function and print button sets for the same data status; only the toolbar's
		// buttons are attached to the window below.
		ZZBTNS objZZBTNS = new ZZBTNS();
		objZZBTNS.BTNS_CODE = "UID02605B_FUNS;Basic_VFS";
		objZZBTNS.UID_CODE = UID_CODE;        
		objZZBTNS.BTN_CLASS_CODE = "FUNS";				
		objZZBTNS.Trans = Trans;
        objZZBTNS.DATA_STATUS_CODE = _UID02605BEntity.DATA_STATUS_CODE;
		objZZBTNS.Process();	
		if(objZZBTNS.BTNS != null){				
		}     
		  
		ZZBTNS objADVANCE = new ZZBTNS();
		objADVANCE.BTNS_CODE = "ADVANCE;UID02605B";
		objADVANCE.UID_CODE = UID_CODE;        
		objADVANCE.BTN_CLASS_CODE = "PRINT";				
		objADVANCE.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
		objADVANCE.Trans = Trans;
        objADVANCE.DATA_STATUS_CODE = _UID02605BEntity.DATA_STATUS_CODE;
		objADVANCE.Process();	
		if(objADVANCE.BTNS != null){				
		}     
		
		// Only the BASIC toolbar buttons reach the window here.
		oWindow.AddToolBar(objWebBTNS);	          
		// The stage caption shows the current stage, and view status and stage go back into the
		// status data that OnInit reads them from.
		objZNCOMDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
		this._STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
		this._STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
		
		oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
		oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
		_WebCellsPanel.Trans = Trans;
		_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
		_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
		_WebCellsPanel.ZZEventArgs = ZZEventArgs;
		// The grid gets the entity's PK_DATA as its pointer value together with the view codes and
		// event arguments.
		_WebCellsPanel.Pointer_Value = _UID02605BEntity.PK_DATA; 
		if(_WebCellsPanel.USQL_CODE != "") {	  

			// Restricts the grid to rows whose ZNCOMDTM.COMBO_CODE equals the XCOMBO_CODE entry of
			// panel UID02605A.
			_WebCellsPanel.AddSimpleWhereClause("ZNCOMDTM","COMBO_CODE", objWebPanels["UID02605A","XCOMBO_CODE"]);
			// A lookup filter is added only when both option and lookup text are non-empty.
			// FindColumn becomes ";ZNCOMDTM.COMBO_CODE;ZNCOMDTM.COMBO_VALUE;..." with a leading
			// semicolon.
			if(this._WebOption.Text != "" && this._WebLookup.Text != "" ){ 
			string FindColumn = "";    
			FindColumn = FindColumn + ";ZNCOMDTM.COMBO_CODE";
			FindColumn = FindColumn + ";ZNCOMDTM.COMBO_VALUE";
			FindColumn = FindColumn + ";ZNCOMDTM.COMBO_NAME1";
			FindColumn = FindColumn + ";ZNCOMDTM.COMBO_NAME2";
			FindColumn = FindColumn + ";ZNCOMDTM.COMBO_NAME3";
			FindColumn = FindColumn + ";ZNCOMDTM.COMBO_NAME4";
				ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + this._WebOption.Text);
				// Option text containing ";" is passed as a column list as it stands; exactly
				// ZZLOOKUP_ANY_COLUMN expands to FindColumn; anything else, such as
				// ZNCOMDTM.COMBO_NAME1, is searched as a single column with an empty first
				// argument.
				if(this._WebOption.Text.IndexOf(";") >= 0){
					_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",this._WebOption.Text,this._WebLookup.Text);
				}else if( this._WebOption.Text == "ZZLOOKUP_ANY_COLUMN"){
					_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",FindColumn,this._WebLookup.Text);		
				}else{
					_WebCellsPanel.AddXWhereClause("",this._WebOption.Text,this._WebLookup.Text);
				}

			}		
		}
		// The grid is processed only after its pointer, view codes and where clauses are all set.
		_WebCellsPanel.Process();
		
			
		// The window receives the status data, Trans and exceptions before writing its HTML to the
		// writer.
		oWindow.WindowsStatus = _STATUS_DATA;
		oWindow.UID_CODE = "UID02605B";
		oWindow.Template = "";
		oWindow.Trans = Trans;
		oWindow.Exceptions = Exceptions;
		oWindow.Render(objTextWriter);
	} 
	
	/// <summary>
	/// Replacing the entity changes what setValue fills, what getValue shows and the data status
	/// and key that Render uses.
	/// </summary>
	public UID02605BE Entity{
	  get{
		return _UID02605BEntity;
	  }
	  set{
		_UID02605BEntity = value;  
	  }
	} 
	
	/// <summary>
	/// Search text that Render turns into a grid where clause together with ZZWebOption.
	/// </summary>
	public string ZZLookup{
		get{
			return _WebLookup.Text;
		}set{
			this._WebLookup.Text = value;
		}
	} 
	
	/// <summary>
	/// Either a table.column name, a ";"-separated list, or ZZLOOKUP_ANY_COLUMN; Render branches on
	/// which it is.
	/// </summary>
	public string ZZWebOption{
		get{
			return _WebOption.Text;
		}set{
			this._WebOption.Text = value;
		}
	}
	/// <summary>
	/// Set before OnInit, it is replaced by the panels from dbTab.
	/// </summary>
	public WebPanels ZZPanels{
		get{
			return this.objWebPanels;
		}set{
			this.objWebPanels = value;
		}
	}
	/// <summary>
	/// OnInit overwrites this with ZZGeneral.DbName() before opening Trans.
	/// </summary>
	public string DbName{
		get{
			return _DbName;
		}set{
			this._DbName = value;
		}
	}
	/// <summary>
	/// OnInit overwrites this from the status data before looking up the logon id and language.
	/// </summary>
	public string ZZLiveBlock{
		get{
			return _ZZLiveBlock;
		}set{
			this._ZZLiveBlock = value;
		}
	}
	/// <summary>
	/// Filled in OnInit from the live block and used for the audit permission check.
	/// </summary>
	public string ZZLOGON_ID{
		get{
			return _ZZLOGON_ID;
		}set{
			this._ZZLOGON_ID = value;
		}
	}
	public string ZZEventOpts{
		get{
			return _ZZEventOpts;
		}set{
			this._ZZEventOpts = value;
		}
	}
	/// <summary>
	/// Read from the status data in OnInit and written back in Render.
	/// </summary>
	public string ZZVIEW_STATUS_CODE{
		get{
			return _ZZVIEW_STATUS_CODE;
		}set{
			this._ZZVIEW_STATUS_CODE = value;
		}
	}
	public string ZZVIEW_STAGEU_CODE{
		get{
			return _ZZVIEW_STAGEU_CODE;
		}set{
			this._ZZVIEW_STAGEU_CODE = value;
		}
	}
	public string ZZEventStatus{
		get{
			return _ZZEventStatus;
		}set{
			this._ZZEventStatus = value;
		}
	}
	public string ZZEventStage{
		get{
			return _ZZEventStage;
		}set{
			this._ZZEventStage = value;
		}
	}
	public string ZZEventArgs{
		get{
			return _ZZEventArgs;
		}set{
			this._ZZEventArgs = value;
		}
	}
	/// <summary>
	/// When the status data gives an empty language, OnInit takes it from the live block; it is
	/// then passed to the window.
	/// </summary>
	public string LOGON_LANG{
		get{
			return _LOGON_LANG;
		}set{
			this._LOGON_LANG = value;
		}
	}
	public string ATVT_CODE{
		get{
			return _ATVT_CODE;
		}set{
			this._ATVT_CODE = value;
		}
	}
	/// <summary>
	/// Kept apart from the entity's DATA_STATUS_CODE, which is the one the button sets in Render
	/// read.
	/// </summary>
	public string DATA_STATUS_CODE{
		get{
			return _DATA_STATUS_CODE;
		}set{
			this._DATA_STATUS_CODE = value;
		}
	} 

} // End Class  
} // End Name Space
