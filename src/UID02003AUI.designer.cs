namespace Ixlelin.UserPanel
{
    using System;
    using Dot.StreamObject;
    using Ixlelin.Framework;
    using Ixlelin.Framework.Business;
    using Ixlelin.Framework.UI;
    using Ixlelin.Framework.Util;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    
    public class UID02003AUI :  BaseAction
    {
        private const string ZFILE_NAME = "UID02003AC";
        private const string IXLELIN_EDITION = "MIN";

        private XEventArgs _XEventArgs = new XEventArgs();
		private UID02003AM _UID02003AM = new UID02003AM();
				
        private Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
        private Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
        private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();

        private UID02003AV _UID02003AV = new UID02003AV();
		
        
        public UID02003AUI ()
        {
        }
        
		public override void OnRetrieve (string cDefined_Code)
        {
        	_XEventArgs.UDEF_CODE = cDefined_Code;

        	UID02003AE inEv = _UID02003AV.Entity;
        		
			if (cDefined_Code =="LOOKUP")
			{
				if(_UID02003AV.ZZWebOption != "")
				{
					if (_UID02003AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data ["LOOKUP_DATA"] = _UID02003AV.ZZLookup;
						_XEventArgs.Data ["LOOKUP_COLUMN_NAME"] = _UID02003AV.ZZWebOption;
						_UID02003AV.ZZPanels ["UID02003A","lookup"] = _UID02003AV.ZZLookup;
						_UID02003AV.ZZPanels ["UID02003A","column"] = _UID02003AV.ZZWebOption;
					}
					else
					{
						string osql_Column = "";
						osql_Column += ";ZUSQLHDM.USQL_CODE"; 
						osql_Column += ";ZUSQLHDM.FROM_CLAUSE"; 
						osql_Column += ";ZUSQLHDM.ORDER_CLAUSE"; 
						osql_Column += ";ZUSQLHDM.WHERE_CLAUSE"; 
						
						_XEventArgs.Data ["LOOKUP_DATA"] = _UID02003AV.ZZLookup;
						_XEventArgs.Data ["LOOKUP_COLUMN_NAME"] = osql_Column ;
						_UID02003AV.ZZPanels ["UID02003A","lookup"] = _UID02003AV.ZZLookup;
						_UID02003AV.ZZPanels ["UID02003A","column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					_XEventArgs.Data ["LOOKUP_DATA"] = _UID02003AV.ZZLookup;
					_XEventArgs.Data ["LOOKUP_COLUMN_NAME"] = "USQL_CODE" ;
					_UID02003AV.ZZPanels ["UID02003A","lookup"] = _UID02003AV.ZZLookup;
					_UID02003AV.ZZPanels ["UID02003A","column"] = _UID02003AV.ZZWebOption;
				}
			}
			
			else if (cDefined_Code == "PICKUP")
			{
				Spliter spl = new Spliter(_UID02003AV.ZZEventOpts);
				spl.Separator = '|';
				spl.Separatorb = '=';
				spl.DecodeBase64 = true;
				spl.Split();
				
	 			inEv.USQL_CODE = spl["USQL_CODE"];
	 		}
			
			else if (cDefined_Code == "ACTIVETAB")
			{
				_UID02003AV.ZZLookup = _UID02003AV.ZZPanels ["UID02003A","lookup"];
				_UID02003AV.ZZWebOption = _UID02003AV.ZZPanels ["UID02003A","column"];
				_UID02003AV.ZZEventStage = _UID02003AV.ZZPanels ["UID02003A","stage"];
	
				oWebWxfPanel.VIEW_STATUS = _UID02003AV.ZZPanels.getVContexts ("UID02003A","view_status");
							
				inEv.USQL_CODE = _UID02003AV.ZZPanels ["UID02003A","XUSQL_CODE"];
			}
	        
        	ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
	        UID02003AE outEv = _UID02003AM.Retrieves(_XEventArgs,inEv);
        	ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + outEv.DATA_STATUS_CODE);
			
			foreach (LogisticException entry in outEv.Exceptions)
            {
	        	ZZTrace.Debug (ZFILE_NAME, "...123456...Exceptions " + entry.Name + " - " + entry.Logistic + " - " + entry.Refx);
            }
        	ZZTrace.Debug (ZFILE_NAME, "...123456...Count " + outEv.Exceptions.Count);
        	ZZTrace.Debug (ZFILE_NAME, outEv.USQL_CODE);
			
			if (cDefined_Code == "LOOKUP")
			{
				if (outEv.DATA_STATUS_CODE == "Verified")
				{
					_UID02003AV.Entity = outEv;
					_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
					_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
				}
			}
			else
			{
				if (outEv.DATA_STATUS_CODE  == "Verified")
				{
	        		_UID02003AV.Entity = outEv;
	        		_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
	        		_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
				}
			}
			
			_UID02003AV.Exceptions = outEv.Exceptions;
        }

        
		public override void OnDefault ()
		{
        	UID02003AE reEv = _UID02003AM.Default(_UID02003AV.Entity);
			
			if (reEv.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02003AV.Entity = reEv;
				_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
				_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
			}
			
			_UID02003AV.Exceptions = reEv.Exceptions;
        }

        
        public override void OnUpdate ()
        {
        	UID02003AE reEv = _UID02003AM.Update (_UID02003AV.Entity);
				
			ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + reEv.DATA_STATUS_CODE);
			foreach (LogisticException entry in reEv.Exceptions)
            {
	        	ZZTrace.Debug (ZFILE_NAME, "...123456...Exceptions " + entry.Name + " - " + entry.Logistic + " - " + entry.Refx);
            }
        	ZZTrace.Debug (ZFILE_NAME, "...123456...Count " + reEv.Exceptions.Count);
				
			if (reEv.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02003AV.Entity = reEv;
				_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
				_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
			}
			
			_UID02003AV.Exceptions = reEv.Exceptions;
        }

        
		public override void OnAddNew ()
		{
        	UID02003AE reEv = _UID02003AM.AddNew(_UID02003AV.Entity);
			
			ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + reEv.DATA_STATUS_CODE);
			foreach (LogisticException entry in reEv.Exceptions)
            {
	        	ZZTrace.Debug (ZFILE_NAME, "...123456...Exceptions " + entry.Name + " - " + entry.Logistic + " - " + entry.Refx);
            }
        	ZZTrace.Debug (ZFILE_NAME, "...123456...Count " + reEv.Exceptions.Count);
			
			if (reEv.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02003AV.Entity = reEv;
				_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
				_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
			}
			
			_UID02003AV.Exceptions = reEv.Exceptions;
		}

        
        public override void OnDelete ()
        {
        	UID02003AE reEv = _UID02003AM.Delete (_UID02003AV.Entity);

			if (reEv.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				OnRetrieve ("NEXT"); 				
				_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
				_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
			}

			_UID02003AV.Exceptions = reEv.Exceptions;
        }

        
        public override void OnUserDef (string cAction_Code, string cDefined_Code)
        {
        	_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			_XEventArgs.STATUS_CODE = _UID02003AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02003A";
        	
        	UID02003AE reEv = _UID02003AM.UserDefine (_XEventArgs, _UID02003AV.Entity);
			
			if (reEv.Exceptions.Count == 0)
			{
				_UID02003AV.Entity = reEv;
				_UID02003AV.ZZVIEW_STATUS_CODE = _UID02003AV.ZZEventStatus;
				_UID02003AV.ZZVIEW_STAGEU_CODE = _UID02003AV.ZZEventStage;
	        	ZZTrace.Debug (ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
			
			_UID02003AV.Exceptions = reEv.Exceptions;
		}
		
	    // actions
        public override void Process ()
		{
			try{
				base.Trans = new StreamContext (base.DbName);
				base.Trans.Writeable = true;
				_UID02003AM.Trans = base.Trans;
				
				_UID02003AM.ZZLiveBlock = _UID02003AV.ZZLiveBlock;
				
				_UID02003AM.Initialize();
				
				base.Process();
	        	ZZTrace.Debug (ZFILE_NAME, "Process");
 			}catch (LogisticException ex){
	        	_UID02003AV.Exceptions.Add(ex);
				ZZTrace.Error (ZFILE_NAME, ex);
				try {
		        	base.Trans.RollBack();
				}catch (Exception upperex){
		      	 	ZZTrace.Error (ZFILE_NAME, upperex);	
				}
			}catch (Exception ex){
	        	_UID02003AV.Exceptions.Add(new LogisticException("UID02003A", ex.Message, ""));
		      	ZZTrace.Error (ZFILE_NAME, ex);	
				try {
		        	base.Trans.RollBack();
				}catch (Exception upperex){
		      	 	ZZTrace.Error (ZFILE_NAME, upperex);	
				}
			}
	      	finally{
	      		base.Trans.Close();
	        	ZZTrace.Debug (ZFILE_NAME, "Finally");
			}
        }

        
		public override void OnInit (HttpContext objHttpContext)
		{
			_UID02003AV.OnInit (objHttpContext);
			
			base.DbName = _UID02003AV.DbName;
			base.ZZEventArgs = _UID02003AV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID02003AV.ZZVIEW_STATUS_CODE;
			_UID02003AM.ZZLOGON_ID = _UID02003AV.ZZLOGON_ID;
						
			_UID02003AV.setValue();
		}
	  

		public override void Render (HtmlTextWriter objTextWriter)
		{
		    _UID02003AV.getValue();
			_UID02003AV.Render (objTextWriter); 
		}
    }
}
