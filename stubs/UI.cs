// Stand-in for the maker's page framework, which cannot be had: a small working
// replacement that renders one HTML form posting to itself and reads it back, with only the members
// that the screen's files call.
namespace Ixlelin.Framework.UI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using Dot.StreamObject;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.Util;

	/// <summary>The handler that the host calls: OnInit, Process, Render, in that order.</summary>
	public abstract class BaseAction : IHttpHandler
	{
		public StreamContext Trans;
		public string DbName = "";
		public string ZZEventArgs = "";
		public string ZZVIEW_STATUS_CODE = "";

		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext objHttpContext)
		{
			OnInit(objHttpContext);
			Process();
			HtmlTextWriter objWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			Render(objWriter);
			objWriter.Flush();
		}

		public abstract void OnInit(HttpContext objHttpContext);
		public abstract void Render(HtmlTextWriter objTextWriter);
		public abstract void OnRetrieve(string cDefined_Code);
		public abstract void OnDefault();
		public abstract void OnAddNew();
		public abstract void OnUpdate();
		public abstract void OnDelete();
		public abstract void OnUserDef(string cAction_Code, string cDefined_Code);

		/// <summary>Calls the event that ZZEventArgs ("ACTION" or "ACTION;CODE") names; nothing when it is empty.</summary>
		public virtual void Process()
		{
			string[] cArgs = (ZZEventArgs + ";").Split(';');
			switch (cArgs[0])
			{
				case "": break;
				case "RETRIEVE": OnRetrieve(cArgs[1]); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				default: OnUserDef(cArgs[0], cArgs[1]); break;
			}
		}
	}

	/// <summary>Status values read from the request ("" when absent); the window writes them back.</summary>
	public class XStatus : VContexts
	{
		public static readonly string[] EVENT_KEYS = { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage" };
		private HttpRequest _Request;

		public void OnInit(HttpContext objHttpContext)
		{
			_Request = objHttpContext.Request;
		}

		public new string this[string cKey]
		{
			get
			{
				if (!ContainsKey(cKey)) base[cKey] = _Request[cKey] ?? "";
				return base[cKey];
			}
			set { base[cKey] = value; }
		}
	}

	public class AComponent
	{
		public string Name = "", Text = "", Caption = "", OnBlurEvents = "";
		public string STATUS_CODE = "", VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "";
		public int Length, Height, Decimal_Point, COLSPAN, ROWSPAN, Index;
		public bool Compulsory, NEW_LINE, NEW_CELL, LINE_REVEAL;

		protected string Input(string cType, string cValue, bool bEditable, string cMore)
		{
			return "<input type=\"" + cType + "\" name=\"" + Window.Encode(Name) + "\" value=\"" + Window.Encode(cValue) + "\""
				+ (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + (bEditable ? "" : " readonly") + cMore + ">";
		}

		public virtual string Html(bool bEditable) { return Input("text", Text, bEditable, ""); }
	}

	public class WebTextBox : AComponent { }
	public class WebHideBox : AComponent { }
	public class WebLookup : AComponent
	{
		public string UGET_CODE = "", DbName = "";
		public StreamContext Trans;
		public WebOption XWebOption;

		public WebLookup() { Name = "Txt_Quick_Lookup"; }
	}

	public class WebMemoBox : AComponent
	{
		public override string Html(bool bEditable)
		{
			return "<textarea name=\"" + Window.Encode(Name) + "\" rows=\"2\" cols=\"60\"" + (bEditable ? "" : " readonly") + ">" + Window.Encode(Text) + "</textarea>";
		}
	}

	public class WebDateBox : AComponent
	{
		public override string Html(bool bEditable) { return Input("date", Text, bEditable, ""); }
	}

	public class WebFloatBox : AComponent
	{
		public override string Html(bool bEditable) { return Input("number", Text, bEditable, " step=\"any\""); }
	}

	public class WebCheckBox : AComponent
	{
		public override string Html(bool bEditable)
		{
			return Input("checkbox", "YES", bEditable, (Text == "YES" ? " checked" : "") + (bEditable ? "" : " onclick=\"return false\""));
		}
	}

	public class WebCaption : AComponent
	{
		public override string Html(bool bEditable) { return "<span id=\"" + Window.Encode(Name) + "\">" + Window.Encode(Text) + "</span>"; }
	}

	/// <summary>The lookup's column choice; hidden (holding the first choice when none is made) for HIDDEN.</summary>
	public class WebOption : AComponent
	{
		private List<KeyValuePair<string, string>> _Items = new List<KeyValuePair<string, string>>();

		public void Add(string cValue, string cCaption)
		{
			_Items.Add(new KeyValuePair<string, string>(cValue, cCaption));
		}

		public override string Html(bool bEditable)
		{
			if (STATUS_CODE == "HIDDEN")
			{
				return "<input type=\"hidden\" name=\"" + Window.Encode(Name) + "\" value=\"" + Window.Encode(Text != "" || _Items.Count == 0 ? Text : _Items[0].Key) + "\">";
			}
			return "<select name=\"" + Window.Encode(Name) + "\">" + string.Concat(_Items.Select(i => "<option value=\"" + Window.Encode(i.Key) + "\""
				+ (i.Key == Text ? " selected" : "") + ">" + Window.Encode(i.Value) + "</option>")) + "</select>";
		}
	}

	public class XForm
	{
		public string UID_CODE = "", DbName = "";
		public List<AComponent> Objects = new List<AComponent>();
		public List<AComponent> AuthObjects = new List<AComponent>();
		public List<VContexts> Depends = new List<VContexts>();

		public void AddObject(AComponent objComponent) { Objects.Add(objComponent); }
		public void AuthObject(AComponent objComponent) { AuthObjects.Add(objComponent); }
		public void AddXDepend(List<VContexts> objDepends) { Depends = objDepends; }
	}

	/// <summary>The panels of a screen by UID, each holding named values.</summary>
	public class WebPanels : Dictionary<string, VContexts>
	{
		public string this[string cUID_CODE, string cKey]
		{
			get { return this[cUID_CODE][cKey]; }
			set { this[cUID_CODE][cKey] = value; }
		}

		public void setValue(string cUID_CODE, string cKey, VContexts objValue) { this[cUID_CODE, cKey] = objValue.ToString(); }
		public VContexts getVContexts(string cUID_CODE, string cKey) { return VContexts.Parse(this[cUID_CODE, cKey]); }
	}

	/// <summary>The panel set of UID_CODE, with one panel whose values come back from the posted field.</summary>
	public class dbTab : BLogic
	{
		public string UID_CODE = "";
		public WebPanels Panels = new WebPanels();

		public void Create()
		{
			Panels = new WebPanels();
			Panels[UID_CODE] = VContexts.Parse(ZZGeneral.XRequest("ZZPanel_" + UID_CODE));
		}
	}

	public class WebBTNS : List<VContexts> { }

	/// <summary>The buttons of the ";"-separated BTNS_CODE sets that show for the data status and view stage.</summary>
	public class ZZBTNS : BLogic
	{
		public string BTNS_CODE = "", UID_CODE = "", BTN_CLASS_CODE = "", DATA_STATUS_CODE = "", VIEW_STAGEU_CODE = "";
		public WebBTNS BTNS = new WebBTNS();

		public void Process()
		{
			BTNS = new WebBTNS();
			BTNS.AddRange(Trans.Select("SELECT * FROM ZZBUTTON WHERE BTNS_CODE = ANY(@p0) AND (@p1 = '' OR BTN_CLASS_CODE = @p1)"
				+ " AND DATA_STATUS_CODE IN ('', @p2) AND VIEW_STAGEU_CODE IN ('', @p3) ORDER BY BTNS_CODE, ORDINAL",
				BTNS_CODE.Split(';'), BTN_CLASS_CODE, DATA_STATUS_CODE, VIEW_STAGEU_CODE));
		}
	}

	public class dbToolbar : ZZBTNS
	{
		public WebBTNS XWebBTNS { get { return BTNS; } }
	}

	/// <summary>The grid: its query's rows, PageSize a page, the Pointer_Value row marked, each with a pick.</summary>
	public class WebCellsPanel : AComponent
	{
		public string ZZMUKI_EDITION = "", UID_CODE = "", USQL_CODE = "", DbName = "", ZZEventArgs = "", Pointer_Value = "";
		public bool IsRender, WxfLook_Up;
		public int PageSize = 15;
		public StreamContext Trans;
		public VContexts VIEW_STATUS = new VContexts();
		public Wxf Wxf = new Wxf();
		private List<string[]> _Filters = new List<string[]>();

		public void OnInit(HttpContext objHttpContext)
		{
			VIEW_STATUS.setValue("PAGE", objHttpContext.Request[Name + "_PAGE"] ?? "1");
		}

		public void AddXWhereClause(string cKind, string cColumns, string cValue)
		{
			_Filters.Add(new string[] { cKind, cColumns, cValue });
		}

		public void Process()
		{
			ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
			oZZSQLStatement.Trans = Trans;
			oZZSQLStatement.UID_CODE = UID_CODE;
			oZZSQLStatement.Process(USQL_CODE);
			ZZQLite objZZQLite = oZZSQLStatement.oZZQLite;
			foreach (string[] cFilter in _Filters) objZZQLite.AddXWhereClause(cFilter[0], cFilter[1], cFilter[2]);
			objZZQLite.Make();
			QueryRows objQueryRows = new QueryRows(Trans);
			objQueryRows.CommandText = objZZQLite.SQLStatement;
			objQueryRows.Open();
			ZZCOLUMN objField = new ZZCOLUMN();
			objField.Trans = Trans;
			Wxf = new Wxf();
			Wxf.XDeclareStart();
			objZZQLite.AttributeMappings.ForEach(Wxf.XDeclare);
			Wxf.XDeclareFinal();
			for (; !objQueryRows.EOF; objQueryRows.MoveNext())
			{
				Wxf.AddNew();
				List<string> objKeys = new List<string>();
				for (int i = 0; i < objZZQLite.AttributeMappings.Count; i++)
				{
					AttributeMapping objAttribute = objZZQLite.AttributeMappings[i];
					Wxf[objAttribute.Name] = objQueryRows[i];
					objField.getDefault(objAttribute.TableName, objAttribute.ColumnName);
					if (objField.PK_COLUMN_BIT) objKeys.Add(ZZGeneral.Base64Encoder(objAttribute.ColumnName + "=" + objQueryRows[i]));
				}
				Wxf.PK_DATA = string.Join("|", objKeys);
				Wxf.Update();
			}
		}

		public override string Html(bool bEditable)
		{
			int nPages = Math.Max(1, (Wxf.Rows.Count + PageSize - 1) / PageSize);
			int nPage = Math.Max(1, Math.Min(nPages, VIEW_STATUS.getInteger("PAGE")));
			string cHtml = "<input type=\"hidden\" name=\"" + Name + "_PAGE\" value=\"" + nPage + "\"><table class=\"ZZGrid\"><tr><th></th>"
				+ string.Concat(Wxf.Columns.Select(c => "<th>" + Window.Encode(c) + "</th>")) + "</tr>";
			foreach (Dictionary<string, object> objRow in Wxf.Rows.Skip((nPage - 1) * PageSize).Take(PageSize))
			{
				string cKey = (string)objRow["PK_DATA"];
				cHtml += "<tr" + (cKey == Pointer_Value ? " class=\"ZZPointer\"" : "") + "><td>" + Window.Button("&gt;", "RETRIEVE;PICKUP", cKey) + "</td>"
					+ string.Concat(Wxf.Columns.Select(c => "<td>" + Window.Encode(Convert.ToString(objRow[c])) + "</td>")) + "</tr>";
			}
			return cHtml + "</table>" + (nPage > 1 ? Window.Button("&lt;", "", "", "", "", Name + "_PAGE", (nPage - 1).ToString()) : "")
				+ " " + nPage + "/" + nPages + " " + (nPage < nPages ? Window.Button("&gt;", "", "", "", "", Name + "_PAGE", (nPage + 1).ToString()) : "");
		}
	}

	/// <summary>One form posting to itself, with the status, panels, toolbar, lookup, fields and grid.</summary>
	public class Window
	{
		public StreamContext Trans;
		public string ZZLiveBlock = "", LOGON_LANG = "", DbName = "", UID_CODE = "", Template = "";
		public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "";
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private XForm _Form = new XForm();
		private List<WebCellsPanel> _Grids = new List<WebCellsPanel>();
		private WebBTNS _ToolBar = new WebBTNS();
		private string _Path = "";

		public static string Encode(string cText) { return HttpUtility.HtmlAttributeEncode(cText); }

		/// <summary>A button that posts the event values (args, opts, status, stage) and sets a further field.</summary>
		public static string Button(string cCaption, params string[] cValues)
		{
			return "<input type=\"button\" value=\"" + cCaption + "\" onclick=\"zz("
				+ Encode(string.Join(",", cValues.Select(v => "'" + HttpUtility.JavaScriptStringEncode(v) + "'"))) + ")\">";
		}

		public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }
		public void AddLookUp(WebLookup objLookup) { _Lookup = objLookup; }
		public void AddWebForm(XForm objForm) { _Form = objForm; }
		public void AddWxfPanel(WebCellsPanel objPanel) { _Grids.Add(objPanel); }
		public void AddToolBar(WebBTNS objBTNS) { _ToolBar = objBTNS; }

		/// <summary>Reads the posted values back into the form objects, the lookup text and its option.</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			_Path = objHttpContext.Request.Path;
			List<AComponent> objComponents = new List<AComponent>(_Form.Objects);
			if (_Lookup != null) objComponents.AddRange(new AComponent[] { _Lookup, _Lookup.XWebOption });
			foreach (AComponent objComponent in objComponents) objComponent.Text = objHttpContext.Request[objComponent.Name] ?? "";
		}

		private string Field(AComponent objComponent)
		{
			if (objComponent.STATUS_CODE == "HIDDEN") return "<input type=\"hidden\" name=\"" + Encode(objComponent.Name) + "\" value=\"" + Encode(objComponent.Text) + "\">";
			bool bEditable = objComponent.STATUS_CODE == "" || ("," + objComponent.STATUS_CODE + ",").Contains("," + VIEW_STAGEU_CODE + ",");
			return "<div><label>" + Encode(objComponent.Caption) + "</label> " + objComponent.Html(bEditable) + "</div>";
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			WindowsStatus["IsPostBack"] = "Y";
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Encode(UID_CODE) + "</title>"
				+ "<style>.ZZPointer{background:#ffc}.ZZException{color:#c00}label{display:inline-block;width:12em}</style>"
				+ "<script>function zz(a,o,s,g,n,v){var f=document.forms[0];f.ZZEventArgs.value=a;f.ZZEventOpts.value=o||'';"
				+ "f.ZZEventStatus.value=s||'';f.ZZEventStage.value=g||'';if(n)f.elements[n].value=v;f.submit();}</script></head><body>"
				+ "<form method=\"post\" action=\"" + Encode(_Path) + "\">");
			foreach (KeyValuePair<string, string> objStatus in WindowsStatus)
			{
				string cValue = XStatus.EVENT_KEYS.Contains(objStatus.Key) ? "" : objStatus.Value;
				objTextWriter.Write("<input type=\"hidden\" name=\"" + Encode(objStatus.Key) + "\" value=\"" + Encode(cValue) + "\">");
			}
			foreach (LogisticException objException in Exceptions)
			{
				objTextWriter.Write("<p class=\"ZZException\">" + Encode(objException.Name + " " + objException.Logistic + " " + objException.Refx) + "</p>");
			}
			foreach (KeyValuePair<string, VContexts> objPanel in _Panels)
			{
				objTextWriter.Write("<input type=\"hidden\" name=\"ZZPanel_" + Encode(objPanel.Key) + "\" value=\"" + Encode(objPanel.Value.ToString()) + "\">"
					+ Button(Encode(objPanel.Key), "RETRIEVE;ACTIVETAB"));
			}
			objTextWriter.Write("<div class=\"ZZToolBar\">" + string.Concat(_ToolBar.Select(b => Button(Encode(b["CAPTION"]),
				b["EVENT_ARGS"], "", b["EVENT_STATUS"], b["EVENT_STAGE"]))) + "</div>");
			if (_Lookup != null)
			{
				objTextWriter.Write("<div class=\"ZZLookup\">" + _Lookup.XWebOption.Html(true) + " " + _Lookup.Html(true) + " " + Button("Lookup", "RETRIEVE;LOOKUP") + "</div>");
			}
			foreach (AComponent objComponent in _Form.Objects.OrderBy(c => c.Index).Concat(_Form.AuthObjects)) objTextWriter.Write(Field(objComponent));
			foreach (WebCellsPanel objGrid in _Grids) objTextWriter.Write(objGrid.Html(false));
			objTextWriter.Write("</form></body></html>");
		}
	}
}
