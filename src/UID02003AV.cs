/*
 * Builds and renders a browse page for one record that holds a code plus from, order and where
 * clause texts, laid out above a paged grid of rows. OnInit must run first: it loads request state
 * from the XStatus store, opens the shared StreamContext, resolves logon id and language, and
 * builds panels, lookup options, form fields, custom-defined fields, permission-gated audit
 * captions and the grid, then initializes the window. setValue copies control text into the entity
 * and getValue copies the entity back into the controls. Render builds the toolbar, pushes view
 * status and stage to the window and grid, applies any lookup filter to the grid and writes the
 * window's HTML.
 */
namespace Ixlelin.UserPanel
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Collections.Generic;
	using System.IO;
	using Dot.StreamObject;
	using Ixlelin.Framework;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.UI;

	///+++++++++++++++++++++++++++++++++++++
	/// Entity..: UID02003A<BR>
	/// ATVT_CODE : BROWS<BR>
	/// DATA_STATUS_CODE : NONE<BR>
	///+++++++++++++++++++++++++++++++++++++
	public class UID02003AV
	{
		#region "Variable declarations"
		/// <summary>
		/// Tag passed to every ZZTrace call in this class.
		/// </summary>
		private const String ZFILE_NAME = "UID02003AV";
		/// <summary>
		/// Handed to the grid as its ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const String IXLELIN_EDITION = "MIN";

		/// <summary>
		/// Created in OnInit; collects the fixed fields, custom fields and caption objects before
		/// the form is handed to the window.
		/// </summary>
		private XForm		oXForm;
		/// <summary>
		/// Created in OnInit from DbName and then given to the converter, permission check, panels,
		/// lookup, toolbars and grid, so Render depends on OnInit having run.
		/// </summary>
		private StreamContext		Trans;
		/// <summary>
		/// Replaced in OnInit by the panels that dbTab creates for this page code.
		/// </summary>
		private WebPanels	objWebPanels = new WebPanels();
		private XEventArgs	objXEventArgs = new XEventArgs();
		private ZZDocsPermission	_DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Key-value request state: read in OnInit, written back in Render, then given to the
		/// window as WindowsStatus.
		/// </summary>
		private XStatus		_STATUS_DATA = new XStatus();
		/// <summary>
		/// Its Text is the search value set through ZZLookup; Render filters the grid only when it
		/// and the option text are both non-empty.
		/// </summary>
		private WebLookup	_WebLookup = new WebLookup();
		private WebOption	_WebOption = new WebOption();
		private Window				oWindow = new Window();
		private WebBTNS				objWebBTNS = new WebBTNS();
		/// <summary>
		/// Grid bound to query "QID02003A", showing 15 rows per page, added to the window in OnInit
		/// and processed in Render.
		/// </summary>
		private WebCellsPanel		_WebCellsPanel = new WebCellsPanel();

		/// <summary>
		/// These audit and security captions reach the form only when the permission check in
		/// OnInit succeeds.
		/// </summary>
		private WebCaption	objZUSQLHDM_USECURITY_CODE1 = new WebCaption();
		private WebCaption	objZUSQLHDM_USECURITY_CODE2 = new WebCaption();
		private WebCaption	objZUSQLHDM_USECURITY_CODE3 = new WebCaption();
		private WebCaption	objZUSQLHDM_USECURITY_CODE4 = new WebCaption();
		private WebCaption	objZUSQLHDM_USECURITY_CODE5 = new WebCaption();
		private WebCaption	objZUSQLHDM_USECURITY_CODE6 = new WebCaption();
		private WebCaption	objZUSQLHDM_UZADD_DATE = new WebCaption();
		private WebCaption	objZUSQLHDM_UZADD_USER = new WebCaption();
		private WebCaption	objZUSQLHDM_UZCHG_DATE = new WebCaption();
		private WebCaption	objZUSQLHDM_UZCHG_USER = new WebCaption();
		private WebCaption	objZUSQLHDM_USECURITY_RIGHT = new WebCaption();
		private WebCaption	objZUSQLHDM_USTAGE_CODE = new WebCaption();
		private WebHideBox	objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption	objZUSQLHDM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Holds each control built from the custom field rows in OnInit, in row order.
		/// </summary>
		private List<AComponent>	_ZZCDFElect = new List<AComponent>();
		/// <summary>
		/// Passed to the window just before it renders.
		/// </summary>
		public List<Dot.StreamObject.LogisticException>	Exceptions = new List<Dot.StreamObject.LogisticException>();


		private String		_ATVT_CODE = "";
		/// <summary>
		/// Reset to the same code at the start of OnInit.
		/// </summary>
		private String		UID_CODE = "UID02003A";
		private String		_DbName = "";
		private String		_DATA_STATUS_CODE = "NONE";
		private String		_LOGON_LANG = "";
		private String		_ZZLiveBlock = "";
		private String		_ZZEventOpts = "";
		private String		_ZZVIEW_STATUS_CODE = "";
		private String		_ZZVIEW_STAGEU_CODE = "";
		private String		_ZZEventStatus = "";
		private String		_ZZEventStage = "";
		private String		_ZZEventArgs = "";
		private String		_ZZLOGON_ID = "";
		/// <summary>
		/// Receives the live block and transaction context in OnInit.
		/// </summary>
		private XConvert	_Convert = new XConvert();
		private ZZCaptions	_Captions = new ZZCaptions();
		/// <summary>
		/// Default entity; the Entity setter can replace it, and setValue, getValue and Render all
		/// use whichever instance is current.
		/// </summary>
		private UID02003AE		_UID02003AEntity = new UID02003AE();

		private WebTextBox	objZUSQLHDM_USQL_CODE = new WebTextBox();
		private WebMemoBox	objZUSQLHDM_FROM_CLAUSE = new WebMemoBox();
		private WebMemoBox	objZUSQLHDM_ORDER_CLAUSE = new WebMemoBox();
		private WebMemoBox	objZUSQLHDM_WHERE_CLAUSE = new WebMemoBox();
		#endregion

		#region "Method declarations..."

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// SET VALUE FROM OBJECT TO ENTITY
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public void setValue()
		{
			// The text box value is taken first; on a first request (IsPostBack empty) a non-empty
			// "lnk_ZUSQLHDM_USQL_CODE" request value overrides it, while on a postback the text
			// box value stands.
			_UID02003AEntity.USQL_CODE = _Convert.ToString(objZUSQLHDM_USQL_CODE.Text);
        	if (_STATUS_DATA["IsPostBack"] == "")
        	{
				if (ZZGeneral.XRequest("lnk_ZUSQLHDM_USQL_CODE") != "")
				{
					_UID02003AEntity.USQL_CODE = ZZGeneral.XRequest("lnk_ZUSQLHDM_USQL_CODE");
				}
			}
			// The three clause texts come only from their memo boxes, with no request override.
			_UID02003AEntity.FROM_CLAUSE = _Convert.ToString(objZUSQLHDM_FROM_CLAUSE.Text);
			_UID02003AEntity.ORDER_CLAUSE = _Convert.ToString(objZUSQLHDM_ORDER_CLAUSE.Text);
			_UID02003AEntity.WHERE_CLAUSE = _Convert.ToString(objZUSQLHDM_WHERE_CLAUSE.Text);
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// GET VALUE FROM ENTITY TO OBJECT
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public void getValue()
		{
			// The code is also published to the panels under "XUSQL_CODE" in addition to filling
			// the text box.
			objWebPanels["UID02003A", "XUSQL_CODE"] = _Convert.ToString(_UID02003AEntity.USQL_CODE);
			objZUSQLHDM_USQL_CODE.Text = _Convert.ToString(_UID02003AEntity.USQL_CODE);
			objZUSQLHDM_FROM_CLAUSE.Text = _Convert.ToString(_UID02003AEntity.FROM_CLAUSE);
			objZUSQLHDM_ORDER_CLAUSE.Text = _Convert.ToString(_UID02003AEntity.ORDER_CLAUSE);
			objZUSQLHDM_WHERE_CLAUSE.Text = _Convert.ToString(_UID02003AEntity.WHERE_CLAUSE);

			// Audit and security captions are assigned straight from the entity; only
			// USECURITY_RIGHT goes through ToString. USTAGE_CODE is not set here but in Render,
			// from the view stage.
			objZUSQLHDM_USECURITY_CODE1.Text = _UID02003AEntity.USECURITY_CODE1;
			objZUSQLHDM_USECURITY_CODE2.Text = _UID02003AEntity.USECURITY_CODE2;
			objZUSQLHDM_USECURITY_CODE3.Text = _UID02003AEntity.USECURITY_CODE3;
			objZUSQLHDM_USECURITY_CODE4.Text = _UID02003AEntity.USECURITY_CODE4;
			objZUSQLHDM_USECURITY_CODE5.Text = _UID02003AEntity.USECURITY_CODE5;
			objZUSQLHDM_USECURITY_CODE6.Text = _UID02003AEntity.USECURITY_CODE6;
			objZUSQLHDM_USECURITY_RIGHT.Text = _UID02003AEntity.USECURITY_RIGHT.ToString();
			objZUSQLHDM_UZADD_DATE.Text = _UID02003AEntity.UZADD_DATE;
			objZUSQLHDM_UZADD_USER.Text = _UID02003AEntity.UZADD_USER;
			objZUSQLHDM_UZCHG_DATE.Text = _UID02003AEntity.UZCHG_DATE;
			objZUSQLHDM_UZCHG_USER.Text = _UID02003AEntity.UZCHG_USER;
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// CREATE OBJECT
		/// </summary>
		/// <param name="objHttpContext">current http context</param>
		///+++++++++++++++++++++++++++++++++++++
		public void OnInit(HttpContext objHttpContext)
		{
			UID_CODE = "UID02003A";
			// The database name set here is what the StreamContext, captions, lookup, form and
			// grid all receive below.
			DbName = ZZGeneral.DbName();

			// The store has to be loaded from the HTTP context before any of the reads that
			// follow.
			_STATUS_DATA.OnInit(objHttpContext);
			// Registers this page's code and its query code in the request state.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02003A";

			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];  //APRV, SAVE, PERT, ACTN, click_eventCode 
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];  //for language

			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];   //#event_status - APPROVAL, CONFIRMATION, PERTETION
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];     //event_args     
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];     //#stage_code    

			// Opened once here; every later component is given this same instance.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
			objXLiveManagement.DbName = DbName;
			// The logon id always comes from the live-management entry for the current live block.
			ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			// Language from the request state wins; the live-block value is read only when that is
			// empty.
			if (LOGON_LANG == "")
			{
				LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
			}

			// The converter needs the live block and context before setValue or getValue use it.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;

			//++Load Caption control..
			_Captions = new ZZCaptions();
			// LoadCaption is called below, before the first Caption lookup, so every label
			// requested afterwards comes from the loaded set.
			_Captions.DbName = DbName;

			//++Check Access Right for DOCS..
		    _DocsPermission.Trans = Trans;

			//++Create WebPanels..
            dbTab objdbTab = new dbTab();
            // dbTab builds the panel set for this page code; it replaces the field's initial empty
            // panels.
            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;

			//++Add WebPanels to Window..
			oWindow.AddPanels(objWebPanels);
			// The window gets context, live block and language so its own OnInit, run last, can
			// use them.
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;

			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = Trans;

			//++Load Caption Control..
			_Captions.LoadCaption();

			//++Create option for lookup..
			_WebOption.Name = "Txt_Quick_Field";
			// The quick-field option list starts in VIEW status; if the ZZLOOKUP_ANY_COLUMN
			// setting is true (default argument "YES"), an any-column entry is added first and
			// STATUS_CODE and VIEW_STAGEU_CODE switch to HIDDEN.
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			Boolean objZZLOOKUP_ANY_COLUMN = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			if (objZZLOOKUP_ANY_COLUMN == true)
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// Option keys are "table.column" names; Render passes the selected key to the grid as
			// the filter column.
			_WebOption.Add("ZUSQLHDM.USQL_CODE", _Captions.Caption(UID_CODE, "lbl_USQL_CODE"));
			_WebOption.Add("ZUSQLHDM.FROM_CLAUSE", _Captions.Caption(UID_CODE, "lbl_FROM_CLAUSE"));
			_WebOption.Add("ZUSQLHDM.ORDER_CLAUSE", _Captions.Caption(UID_CODE, "lbl_ORDER_CLAUSE"));
			_WebOption.Add("ZUSQLHDM.WHERE_CLAUSE", _Captions.Caption(UID_CODE, "lbl_WHERE_CLAUSE"));

			//++Create lookup component..
            _WebLookup.UGET_CODE = "QDD02003A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);

		    XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;

			// Processed only after every field is on the form, so its dependencies can refer to
			// any of them.
			XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;

		    // Processed after the four fixed fields are added, so custom fields follow them on the
		    // form.
		    ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;

            //++Create web form..
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;

			//##################################################
			//#GEN. 1.3 Objects...,START
			//##################################################
			objZUSQLHDM_USQL_CODE.Name = "Txt_ZUSQLHDM_USQL_CODE";
			objZUSQLHDM_USQL_CODE.OnBlurEvents = "";
			objZUSQLHDM_USQL_CODE.Length = 12;
			objZUSQLHDM_USQL_CODE.Height = 0;  //Type::..0 Text_Box,1 text_Memo_Box..
			objZUSQLHDM_USQL_CODE.Decimal_Point = 0;
			objZUSQLHDM_USQL_CODE.STATUS_CODE = "";
			objZUSQLHDM_USQL_CODE.Compulsory = true;
			objZUSQLHDM_USQL_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USQL_CODE");
			objZUSQLHDM_USQL_CODE.COLSPAN = 1;
			objZUSQLHDM_USQL_CODE.ROWSPAN = 1;
			objZUSQLHDM_USQL_CODE.Index = 102000;
			objZUSQLHDM_USQL_CODE.NEW_LINE = true;
			objZUSQLHDM_USQL_CODE.NEW_CELL = true;
			objZUSQLHDM_USQL_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objZUSQLHDM_USQL_CODE);

			// From clause: compulsory, 60 characters, Index 106000.
			objZUSQLHDM_FROM_CLAUSE.Name = "Txt_ZUSQLHDM_FROM_CLAUSE";
			objZUSQLHDM_FROM_CLAUSE.OnBlurEvents = "";
			objZUSQLHDM_FROM_CLAUSE.Length = 60;
			objZUSQLHDM_FROM_CLAUSE.Height = 0;
			objZUSQLHDM_FROM_CLAUSE.Decimal_Point = 0;
			objZUSQLHDM_FROM_CLAUSE.STATUS_CODE = "";
			objZUSQLHDM_FROM_CLAUSE.Compulsory = true;
			objZUSQLHDM_FROM_CLAUSE.Caption = _Captions.Caption(UID_CODE,"lbl_FROM_CLAUSE");
			objZUSQLHDM_FROM_CLAUSE.COLSPAN = 1;
			objZUSQLHDM_FROM_CLAUSE.ROWSPAN = 1;
			objZUSQLHDM_FROM_CLAUSE.Index = 106000;
			objZUSQLHDM_FROM_CLAUSE.NEW_LINE = true;
			objZUSQLHDM_FROM_CLAUSE.NEW_CELL = true;
			objZUSQLHDM_FROM_CLAUSE.LINE_REVEAL = false;
			oXForm.AddObject(objZUSQLHDM_FROM_CLAUSE);

			// Order clause: optional, 60 characters, STATUS_CODE "ADDNEW,UPDATE", Index 107000.
			objZUSQLHDM_ORDER_CLAUSE.Name = "Txt_ZUSQLHDM_ORDER_CLAUSE";
			objZUSQLHDM_ORDER_CLAUSE.OnBlurEvents = "";
			objZUSQLHDM_ORDER_CLAUSE.Length = 60;
			objZUSQLHDM_ORDER_CLAUSE.Height = 0;
			objZUSQLHDM_ORDER_CLAUSE.Decimal_Point = 0;
			objZUSQLHDM_ORDER_CLAUSE.STATUS_CODE = "ADDNEW,UPDATE";
			objZUSQLHDM_ORDER_CLAUSE.Compulsory = false;
			objZUSQLHDM_ORDER_CLAUSE.Caption = _Captions.Caption(UID_CODE,"lbl_ORDER_CLAUSE");
			objZUSQLHDM_ORDER_CLAUSE.COLSPAN = 1;
			objZUSQLHDM_ORDER_CLAUSE.ROWSPAN = 1;
			objZUSQLHDM_ORDER_CLAUSE.Index = 107000;
			objZUSQLHDM_ORDER_CLAUSE.NEW_LINE = true;
			objZUSQLHDM_ORDER_CLAUSE.NEW_CELL = true;
			objZUSQLHDM_ORDER_CLAUSE.LINE_REVEAL = false;
			oXForm.AddObject(objZUSQLHDM_ORDER_CLAUSE);

			// Where clause: like the order clause but at Index 108000.
			objZUSQLHDM_WHERE_CLAUSE.Name = "Txt_ZUSQLHDM_WHERE_CLAUSE";
			objZUSQLHDM_WHERE_CLAUSE.OnBlurEvents = "";
			objZUSQLHDM_WHERE_CLAUSE.Length = 60;
			objZUSQLHDM_WHERE_CLAUSE.Height = 0;
			objZUSQLHDM_WHERE_CLAUSE.Decimal_Point = 0;
			objZUSQLHDM_WHERE_CLAUSE.STATUS_CODE = "ADDNEW,UPDATE";
			objZUSQLHDM_WHERE_CLAUSE.Compulsory = false;
			objZUSQLHDM_WHERE_CLAUSE.Caption = _Captions.Caption(UID_CODE,"lbl_WHERE_CLAUSE");
			objZUSQLHDM_WHERE_CLAUSE.COLSPAN = 1;
			objZUSQLHDM_WHERE_CLAUSE.ROWSPAN = 1;
			objZUSQLHDM_WHERE_CLAUSE.Index = 108000;
			objZUSQLHDM_WHERE_CLAUSE.NEW_LINE = true;
			objZUSQLHDM_WHERE_CLAUSE.NEW_CELL = true;
			objZUSQLHDM_WHERE_CLAUSE.LINE_REVEAL = false;
			oXForm.AddObject(objZUSQLHDM_WHERE_CLAUSE);

           // Fills ZZCDFS with one row per custom field; the loop below turns each row into one
           // control.
           objZZCDF.Process();

		    AComponent	objZZCDFElect = null;
		    foreach( VContexts objVContext in objZZCDF.ZZCDFS)
		    {
		        // The date, checkbox and number tests read the field's type, CDF_TP_CODE; any row
		        // matching none of them becomes a text box.
		        if (objVContext.getValue("CDF_TP_CODE") == "D")
		        {
		            objZZCDFElect = new WebDateBox();
		        }
            	//++Checkbox..
		        else if (objVContext.getValue("CDF_TP_CODE") == "L")
		        {
		            objZZCDFElect = new WebCheckBox();
		        }
            	//++Money..
		        else if (objVContext.getValue("CDF_TP_CODE") == "N")
		        {
		            objZZCDFElect = new WebFloatBox();
		        }
		        else
		        {
		            objZZCDFElect = new WebTextBox();
		        }
				// The control name is "Txt_CDF_" plus the row's CDF_CODE; length, decimals and
				// status come from the row.
				objZZCDFElect.Name = "Txt_CDF_" + objVContext.getValue("CDF_CODE");
				objZZCDFElect.Length = objVContext.getInteger("CDF_LENGTH");
				// Every custom control gets Height 1 whatever its type, unlike the fixed fields,
				// which use 0.
				objZZCDFElect.Height = 1;  //Type...0 Text_Box,1 text_Memo_Box..
				objZZCDFElect.Decimal_Point = objVContext.getInteger("DECIMAL_POINT");
				objZZCDFElect.STATUS_CODE = objVContext.getValue("STATUS_CODE");
				// A field is compulsory exactly when its column is not nullable.
				objZZCDFElect.Compulsory = !objVContext.getBoolean("COLUMN_NULLABLE");
				// A non-empty LABEL_ID is looked up as a caption; otherwise the row's CDF_NAME01
				// text is used directly.
				if (objVContext.getValue("LABEL_ID") != "")
				{
					objZZCDFElect.Caption =	_Captions.Caption(UID_CODE,objVContext.getValue("LABEL_ID"));
				}
				else
				{
					objZZCDFElect.Caption =	objVContext.getValue("CDF_NAME01");
				}
				objZZCDFElect.COLSPAN = 1;
				objZZCDFElect.ROWSPAN = 1;
				// Index comes from ORDINAL, the same key the fixed fields set to 102000 through
				// 108000.
				objZZCDFElect.Index = objVContext.getInteger("ORDINAL");
				objZZCDFElect.NEW_LINE = true;
				objZZCDFElect.NEW_CELL = true;
				objZZCDFElect.LINE_REVEAL = false;

		        // Each control goes both to the local list and to the form.
		        _ZZCDFElect.Add(objZZCDFElect);
		        oXForm.AddObject(objZZCDFElect);
		    }
			//#Component_User ..
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE") == true)
			{
				objZUSQLHDM_USECURITY_CODE1.NEW_LINE = true;
				objZUSQLHDM_USECURITY_CODE1.Name = "Txt_ZUSQLHDM_USECURITY_CODE1";
				objZUSQLHDM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_CODE1);

				objZUSQLHDM_USECURITY_CODE2.Name = "Txt_ZUSQLHDM_USECURITY_CODE2";
				objZUSQLHDM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_CODE2);

				objZUSQLHDM_USECURITY_CODE3.NEW_LINE = true;
				objZUSQLHDM_USECURITY_CODE3.Name = "Txt_ZUSQLHDM_USECURITY_CODE3";
				objZUSQLHDM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_CODE3);

				objZUSQLHDM_USECURITY_CODE4.Name = "Txt_ZUSQLHDM_USECURITY_CODE4";
				objZUSQLHDM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_CODE4);

				objZUSQLHDM_USECURITY_CODE5.NEW_LINE = true;
				objZUSQLHDM_USECURITY_CODE5.Name = "Txt_ZUSQLHDM_USECURITY_CODE5";
				objZUSQLHDM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_CODE5);

				objZUSQLHDM_USECURITY_CODE6.Name = "Txt_ZUSQLHDM_USECURITY_CODE6";
				objZUSQLHDM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_CODE6);

				objZUSQLHDM_USECURITY_RIGHT.NEW_LINE = true;
				objZUSQLHDM_USECURITY_RIGHT.Name = "Txt_ZUSQLHDM_USECURITY_RIGHT";
				objZUSQLHDM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objZUSQLHDM_USECURITY_RIGHT);

				objZUSQLHDM_USTAGE_CODE.NEW_LINE = false;
				objZUSQLHDM_USTAGE_CODE.Name = "Txt_ZUSQLHDM_USTAGE_CODE";
				objZUSQLHDM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(objZUSQLHDM_USTAGE_CODE);

				objZUSQLHDM_UZADD_DATE.NEW_LINE = true;
				objZUSQLHDM_UZADD_DATE.Name = "Txt_ZUSQLHDM_UZADD_DATE";
				objZUSQLHDM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(objZUSQLHDM_UZADD_DATE);

				objZUSQLHDM_UZADD_USER.Name = "Txt_ZUSQLHDM_UZADD_USER";
				objZUSQLHDM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(objZUSQLHDM_UZADD_USER);

				objZUSQLHDM_UZCHG_DATE.NEW_LINE = true;
				objZUSQLHDM_UZCHG_DATE.Name = "Txt_ZUSQLHDM_UZCHG_DATE";
				objZUSQLHDM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(objZUSQLHDM_UZCHG_DATE);

				objZUSQLHDM_UZCHG_USER.Name = "Txt_ZUSQLHDM_UZCHG_USER";
				objZUSQLHDM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(objZUSQLHDM_UZCHG_USER);
			}
			// This hidden box is added whatever the permission result, at Index 102002, just after
			// the code field's 102000.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption =  _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			//++`XUID_CODE`..
			objZUSQLHDM_XUID_CODE.NEW_LINE = true;
			objZUSQLHDM_XUID_CODE.Name = "Txt_ZUSQLHDM_XUID_CODE";
			objZUSQLHDM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objZUSQLHDM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject(objZUSQLHDM_XUID_CODE);
            _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
            objXDepend.Process();
            oXForm.AddXDepend(objXDepend.Depends);
			//##################################################
			//#GEN. 1.3 Objects...,END
			//##################################################

			oWindow.AddWebForm(oXForm);

			//===============
		    _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			// The grid's OnInit runs after its name, codes, database and page size are set;
			// WxfLook_Up is set after that call.
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02003A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
            // The grid is attached only when its query code is non-empty.
            if (_WebCellsPanel.USQL_CODE != "")
            {
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			//===============
			oWindow.DbName = DbName;
			// Runs last, once panels, lookup, form and grid are all attached.
			oWindow.OnInit(objHttpContext);
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Render object
		/// </summary>
		/// <param name="objTextWriter">output writer</param>
		///+++++++++++++++++++++++++++++++++++++
		public void Render(HtmlTextWriter objTextWriter)
		{
			// Publishes the grid's current view status and the view stage into the panels before
			// the toolbar is built.
			objWebPanels.setValue("UID02003A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02003A", "stage"] = ZZVIEW_STAGEU_CODE;
			dbToolbar obj_dbToolbar = new dbToolbar();
			// The toolbar offers the "UPDATE;" buttons, resolved against the current entity's data
			// status.
			obj_dbToolbar.BTNS_CODE = "UPDATE;";
			obj_dbToolbar.UID_CODE = UID_CODE;
            obj_dbToolbar.Trans = Trans;
            obj_dbToolbar.DATA_STATUS_CODE = _UID02003AEntity.DATA_STATUS_CODE;
            obj_dbToolbar.Process();
			objWebBTNS = obj_dbToolbar.XWebBTNS;

			ZZBTNS objZZBTNS = new ZZBTNS();
			// Function and print button sets are processed with the same context and the entity's
			// data status.
			objZZBTNS.BTNS_CODE = "UID02003A_FUNS;Basic_VFS";
			objZZBTNS.UID_CODE = UID_CODE;
			objZZBTNS.BTN_CLASS_CODE = "FUNS";
			objZZBTNS.Trans = Trans;
			objZZBTNS.DATA_STATUS_CODE = _UID02003AEntity.DATA_STATUS_CODE;
			objZZBTNS.Process();
			if (objZZBTNS.BTNS != null)
			{
			}

			ZZBTNS objPRINT = new ZZBTNS();
			objPRINT.BTNS_CODE = "ADVANCE;UID02003A";
			objPRINT.UID_CODE = UID_CODE;
			objPRINT.BTN_CLASS_CODE = "PRINT";
			//-- VIEW, ADDNEW, EDITSEARCH(EDITSEARCH;DEL.)
			objPRINT.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objPRINT.Trans = Trans;
			objPRINT.DATA_STATUS_CODE = _UID02003AEntity.DATA_STATUS_CODE;
			objPRINT.Process();
			if (objPRINT.BTNS != null)
			{
			}
			// Only the dbToolbar buttons are placed on the window's toolbar.
			oWindow.AddToolBar(objWebBTNS);

            // The stage caption shows the view stage, and both view codes are written back to the
            // request state so the next request reads them.
            objZUSQLHDM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;

			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			// The window and grid receive the same view status and stage.
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
	        _WebCellsPanel.ZZEventArgs = ZZEventArgs;

			// The grid's pointer is the current entity's PK_DATA, so the entity must be set before
			// Render.
			_WebCellsPanel.Pointer_Value = _UID02003AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
            	//++Load lookup and combobox value..
            	if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
					String strWhereClause = "";
					// Each step prepends ";", so the result is
					// ";ZUSQLHDM.USQL_CODE;ZUSQLHDM.FROM_CLAUSE;ZUSQLHDM.ORDER_CLAUSE;ZUSQLHDM.WHERE_CLAUSE",
					// with a leading separator.
					strWhereClause = strWhereClause + ";" + "ZUSQLHDM.USQL_CODE";
					strWhereClause = strWhereClause + ";" + "ZUSQLHDM.FROM_CLAUSE";
					strWhereClause = strWhereClause + ";" + "ZUSQLHDM.ORDER_CLAUSE";
					strWhereClause = strWhereClause + ";" + "ZUSQLHDM.WHERE_CLAUSE";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					if (_WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", strWhereClause, _WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
			}
			// Processed after the filter is added, so the filter applies to the rows fetched.
			_WebCellsPanel.Process();

			//++Render to object window..
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02003A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
		    oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}

		#endregion

		#region "Declarations of Publish Property of class Form UID02003AV"
		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// value of entity UID02003A
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public UID02003AE Entity
		{
			// Replacing the entity changes what setValue fills, what getValue reads and which
			// PK_DATA the grid points at.
			set { _UID02003AEntity = value; }
			get { return _UID02003AEntity; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Look up table..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZLookup
		{
			// Search value; with a non-empty option text it triggers the grid filter in Render.
			set { _WebLookup.Text = value; }
			get { return _WebLookup.Text; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Lookup option..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZWebOption
		{
			// Selected option key or column list, read by Render to choose the filter form.
			set { _WebOption.Text = value; }
			get { return _WebOption.Text; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// From ZZ-Panels..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public WebPanels ZZPanels
		{
			// Setting this before OnInit has no lasting effect, since OnInit replaces the panels
			// with those from dbTab.
			set { objWebPanels = value; }
			get { return objWebPanels; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// dbName..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String DbName
		{
			// OnInit overwrites this with ZZGeneral.DbName().
			set { _DbName = value; }
			get { return _DbName; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Live Block..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZLiveBlock
		{
			// OnInit overwrites this with the request state's ZZLiveBlock.
			set { _ZZLiveBlock = value; }
			get { return _ZZLiveBlock; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Receive LOGON_ID for Function..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZLOGON_ID
		{
			// OnInit overwrites this with the live block's LOGON_ID.
			set { _ZZLOGON_ID = value; }
			get { return _ZZLOGON_ID; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Event options APRV, SAVE, PERT, ACTN, click_eventCode
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZEventOpts
		{
			// Loaded from the request state in OnInit.
			set { _ZZEventOpts = value; }
			get { return _ZZEventOpts; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// view status code..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZVIEW_STATUS_CODE
		{
			// Loaded from the request state in OnInit and written back to it in Render, so a
			// change made between the two carries to the next request.
			set { _ZZVIEW_STATUS_CODE = value; }
			get { return _ZZVIEW_STATUS_CODE; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// view stage code..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZVIEW_STAGEU_CODE
		{
			// Like the view status, but it also becomes the stage caption text and the print
			// buttons' stage.
			set { _ZZVIEW_STAGEU_CODE = value; }
			get { return _ZZVIEW_STAGEU_CODE; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// #event_status - APPROVAL, CONFIRMATION, PERTETION
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZEventStatus
		{
			// Loaded from the request state in OnInit.
			set { _ZZEventStatus = value; }
			get { return _ZZEventStatus; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// event stage..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZEventStage
		{
			// Loaded from the request state in OnInit.
			set { _ZZEventStage = value; }
			get { return _ZZEventStage; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// event_args
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ZZEventArgs
		{
			// Loaded in OnInit and passed to the grid in Render.
			set { _ZZEventArgs = value; }
			get { return _ZZEventArgs; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// for language..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String LOGON_LANG
		{
			// OnInit sets this from the request state, falling back to the live block when that is
			// empty.
			set { _LOGON_LANG = value; }
			get { return _LOGON_LANG; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// for process tier..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String ATVT_CODE
		{
			set { _ATVT_CODE = value; }
			get { return _ATVT_CODE; }
		}

		///+++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// for data status code NEW, or etc..
		/// </summary>
		///+++++++++++++++++++++++++++++++++++++
		public String DATA_STATUS_CODE
		{
			set { _DATA_STATUS_CODE = value; }
			get { return _DATA_STATUS_CODE; }
		}
		#endregion
	}
}
