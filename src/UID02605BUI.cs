/*
 * Drives the ZNCOMDTM screen by tying the view UID02605BV, which holds screen state and the
 * entity, to the model UID02605BM. OnInit copies the database name, event arguments, view status
 * and logon id from the view, so it has to run before Process. Process opens a writeable
 * StreamContext, hands it to the model and calls base.Process inside a try block, so that any
 * error is reported, rolled back and the context closed. The default, update, add and delete
 * handlers commit and copy the model's result into the view only when its Exceptions list is
 * empty. Every handler passes that list to the view.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    /// <summary>
    ///	UID02605BUI 的摘要描述
    /// </summary>
    public class UID02605BUI : BaseAction
    {
		/// <summary>
		/// Source tag for every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02605BC";
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// One instance is reused. OnRetrieve and OnUserDef set its fields before passing it to the
		/// model.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();
		private UID02605BM _UID02605BM = new UID02605BM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
		/// <summary>
		/// Only its VIEW_STATUS is set here, in the ACTIVETAB branch.
		/// </summary>
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		private ZZCaptions _Captions = new ZZCaptions();
		private UID02605BV _UID02605BV = new UID02605BV();

        public UID02605BUI()
        {
        }
        public override void OnRetrieve(string cDefined_Code)
        {

            _XEventArgs.UDEF_CODE = cDefined_Code;

            UID02605BE objEntity = _UID02605BV.Entity;

            // LOOKUP chooses which column name goes with the search text in ZZLookup. It saves
            // both under panel key UID02605B so that ACTIVETAB can restore them later.
            if (cDefined_Code == "LOOKUP")
            {


                if (_UID02605BV.ZZWebOption != "")
                {
                    if (_UID02605BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02605BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02605BV.ZZWebOption;

                        _UID02605BV.ZZPanels["UID02605B", "lookup"] = _UID02605BV.ZZLookup;
                        _UID02605BV.ZZPanels["UID02605B", "column"] = _UID02605BV.ZZWebOption;
                    }
                    else
                    {
                        // The any-column choice expands to six qualified columns, each prefixed
                        // with ';', giving
                        // ";ZNCOMDTM.COMBO_CODE;ZNCOMDTM.COMBO_VALUE;...;ZNCOMDTM.COMBO_NAME4".
                        // The panel keeps the marker instead of the list, so a restored tab
                        // rebuilds the list on its next LOOKUP.
                        String cLookup_Columns = "";
                        cLookup_Columns += ";ZNCOMDTM.COMBO_CODE";
                        cLookup_Columns += ";ZNCOMDTM.COMBO_VALUE";
                        cLookup_Columns += ";ZNCOMDTM.COMBO_NAME1";
                        cLookup_Columns += ";ZNCOMDTM.COMBO_NAME2";
                        cLookup_Columns += ";ZNCOMDTM.COMBO_NAME3";
                        cLookup_Columns += ";ZNCOMDTM.COMBO_NAME4";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02605BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookup_Columns;

                        _UID02605BV.ZZPanels["UID02605B", "lookup"] = _UID02605BV.ZZLookup;
                        _UID02605BV.ZZPanels["UID02605B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02605BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "COMBO_CODE";


                    _UID02605BV.ZZPanels["UID02605B", "lookup"] = _UID02605BV.ZZLookup;
                    // The panel stores "COMBO_CODE" as the column, so a later ACTIVETAB brings
                    // that column back as ZZWebOption.
                    _UID02605BV.ZZPanels["UID02605B", "column"] = "COMBO_CODE";

                }


            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is read with the same '|' and '=' separators and Base64 decoding
                // that UID02605BE.PK_DATA produces, which recovers COMBO_CODE and COMBO_VALUE.
                Spliter objSpliter = new Spliter(_UID02605BV.ZZEventOpts);
                objSpliter.Separator = '|';
                objSpliter.Separatorb = '=';
                objSpliter.DecodeBase64 = true;
                objSpliter.Split();

                objEntity.COMBO_CODE = objSpliter["COMBO_CODE"];
                objEntity.COMBO_VALUE = objSpliter["COMBO_VALUE"];

            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column and stage saved under panel key UID02605B,
                // along with the view status.
                _UID02605BV.ZZLookup = _UID02605BV.ZZPanels["UID02605B", "lookup"];
                _UID02605BV.ZZWebOption = _UID02605BV.ZZPanels["UID02605B", "column"];
                _UID02605BV.ZZEventStage = _UID02605BV.ZZPanels["UID02605B", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02605BV.ZZPanels.getVContexts("UID02605B", "view_status");
                objEntity.COMBO_CODE = _UID02605BV.ZZPanels["UID02605A", "XCOMBO_CODE"];
            }

            // Whatever branch ran, COMBO_CODE is then replaced by the XCOMBO_CODE value stored
            // under panel key UID02605A. After PICKUP, only its COMBO_VALUE survives.
            objEntity.COMBO_CODE = _UID02605BV.ZZPanels["UID02605A", "XCOMBO_CODE"    ];
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            UID02605BE objEntity1 = _UID02605BM.Retrieves(_XEventArgs, objEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity1.DATA_STATUS_CODE);
			foreach(LogisticException xe in objEntity1.Exceptions){
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + xe.Name + " - " + xe.Logistic + " - " + xe.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity1.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, objEntity1.COMBO_CODE);
            ZZTrace.Debug(ZFILE_NAME, objEntity1.COMBO_VALUE);

            // Both branches adopt the result only when the model marked it "Verified". Otherwise
            // the view keeps its previous entity and only its exceptions are replaced. Retrieval
            // never calls Commit.
            if (cDefined_Code == "LOOKUP")
            {
                if (objEntity1.DATA_STATUS_CODE == "Verified")
                {
                    _UID02605BV.Entity = objEntity1;
                    _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                    _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
                }
            }
            else {
                if (objEntity1.DATA_STATUS_CODE == "Verified")
                {
                    _UID02605BV.Entity = objEntity1;
                    _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                    _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
                }
            }
            _UID02605BV.Exceptions = objEntity1.Exceptions;
        }
        public override void OnDefault()
        {
            // The model's defaults are committed and shown only when it returned no exceptions.
            UID02605BE objEntity1 = _UID02605BM.Default(_UID02605BV.Entity);
			if(objEntity1.Exceptions.Count==0){
				Trans.Commit();
                _UID02605BV.Entity = objEntity1;
                _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
			}
			_UID02605BV.Exceptions = objEntity1.Exceptions;
        }
        public override void OnUpdate()
        {
            // Update, add and delete share one pattern. The trace lists any exceptions, and Commit
            // runs only on an empty list, before the view takes the entity and the event status
            // and stage.
            UID02605BE objEntity1 = _UID02605BM.Update(_UID02605BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity1.DATA_STATUS_CODE);
            foreach (LogisticException xe in objEntity1.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + xe.Name + " - " + xe.Logistic + " - " + xe.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity1.Exceptions.Count); if (objEntity1.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02605BV.Entity = objEntity1;
                _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
            }
            _UID02605BV.Exceptions = objEntity1.Exceptions;
        }
        public override void OnAddNew()
        {
            UID02605BE objEntity1 = _UID02605BM.AddNew(_UID02605BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity1.DATA_STATUS_CODE);
            foreach (LogisticException xe in objEntity1.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + xe.Name + " - " + xe.Logistic + " - " + xe.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity1.Exceptions.Count);
            if (objEntity1.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02605BV.Entity = objEntity1;
                _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
            }
            _UID02605BV.Exceptions = objEntity1.Exceptions;
        }
        public override void OnDelete()
        {
            UID02605BE objEntity1 = _UID02605BM.Delete(_UID02605BV.Entity);
			// Commit runs before the refill, so the delete stays committed even if the follow-up
			// retrieve reports exceptions. "NEXT" matches none of OnRetrieve's branches, so only
			// UDEF_CODE and the panel's XCOMBO_CODE are set before the model call.
			if(objEntity1.Exceptions.Count==0){
				Trans.Commit();
				
                // After a successful delete the view is refilled through OnRetrieve("NEXT"), so it
                // shows the entry that followed the deleted one within the list code.
                OnRetrieve("NEXT");
                _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
			}
			// This overwrites whatever exceptions OnRetrieve("NEXT") placed on the view with the
			// delete's own list.
			_UID02605BV.Exceptions = objEntity1.Exceptions;

        }
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            // The model receives the action, the defined code, the current view status and the
            // sender "UID02605B". Unlike the write handlers, this one makes no Commit call.
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02605BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02605B"; UID02605BE objEntity = _UID02605BM.UserDefine(_XEventArgs, _UID02605BV.Entity);
            if (objEntity.Exceptions.Count == 0)
            {
                _UID02605BV.Entity = objEntity;
                _UID02605BV.ZZVIEW_STATUS_CODE = _UID02605BV.ZZEventStatus;
                _UID02605BV.ZZVIEW_STAGEU_CODE = _UID02605BV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02605BV.Exceptions = objEntity.Exceptions;
        }

        public override void Process()
		{
			try{
                // The context is created and made writeable before the model receives it, and
                // ZZLiveBlock is copied before Initialize, so the model starts with both already
                // in place.
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
				_UID02605BM.Trans=Trans;
                _UID02605BM.ZZLiveBlock = _UID02605BV.ZZLiveBlock;
				_UID02605BM.Initialize();
				base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
			}catch(LogisticException xe){
				_UID02605BV.Exceptions.Add(xe);
				ZZTrace.Error(ZFILE_NAME, xe);
				try{
					Trans.RollBack();
				}catch(System.Exception se){
					ZZTrace.Error(ZFILE_NAME, se);
				}
			}catch(System.Exception e){
				_UID02605BV.Exceptions.Add(new LogisticException("UID02605B", e.Message, ""));
				ZZTrace.Error(ZFILE_NAME, e);
				try{
					Trans.RollBack();
				}catch(System.Exception se){
					ZZTrace.Error(ZFILE_NAME, se);
				}
			}finally{
				Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}
		/// <summary>
		/// The view has to initialise first, because DbName, the event arguments, the view status
		/// and the logon id are all read from it. setValue runs last.
		/// </summary>
		public override void OnInit(System.Web.HttpContext objHttpContext){
			_UID02605BV.OnInit(objHttpContext);
            DbName = _UID02605BV.DbName;
            ZZEventArgs = _UID02605BV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02605BV.ZZVIEW_STATUS_CODE ;
            _UID02605BM.ZZLOGON_ID = _UID02605BV.ZZLOGON_ID;
            _UID02605BV.setValue();
		}
        public override void Render(HtmlTextWriter objTextWriter)
		{
			_UID02605BV.getValue();
			_UID02605BV.Render(objTextWriter);
		}

	}

}
