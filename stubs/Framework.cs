// Stand-in for the maker's business framework, which cannot be had:
// a small working replacement on the stand-in's own tables (framework.sql), with only the members
// that the screen's files call. XLiveManagement is a plain stand-in for sign-in; XOption, XDepend and
// ZZHDKeyLib are plain stand-ins with no effect on the screen.
namespace Ixlelin.Framework.Business
{
	using Dot.StreamObject;
	using Ixlelin.Framework.Util;

	public class BLogic
	{
		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string ZZLOGON_ID = "";
	}

	public class XEventArgs
	{
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
		public int Top = 0;
		public VContexts Data = new VContexts();
	}
}

namespace Ixlelin.Framework
{
	using System.Collections.Generic;
	using System.Linq;
	using Dot.StreamObject;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.Util;

	/// <summary>The logon's live block: LOGON_ID and LOGON_LANG; an unknown or empty block gives empty values.</summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();
		public string DbName = "";

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		public VContexts this[string cLiveBlock]
		{
			get { return new StreamContext(DbName).Select("SELECT * FROM ZZLIVE_BLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock).FirstOrDefault() ?? new VContexts(); }
		}
	}

	public class ZZDocsPermission : BLogic
	{
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
		{
			return Trans.Select("SELECT 1 FROM ZZDOCS_RIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
				cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}

	/// <summary>The logon's security codes for TABLE_NAME; a row's ZSECURITY_CODEn must match each that is set.</summary>
	public class ZZDataPermission : BLogic
	{
		public string TABLE_NAME = "";
		public VContexts ACCESS_AUTH = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Trans.Select("SELECT * FROM ZZDATA_AUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME).FirstOrDefault() ?? new VContexts();
		}

		public void AccessCondition(Condition objCondition)
		{
			for (int i = 1; i <= 6; i++)
			{
				string cCode = ACCESS_AUTH.getValue("SECURITY_CODE" + i);
				if (cCode != "") objCondition.Equals("ZSECURITY_CODE" + i, cCode);
			}
		}

		public void UpdateCondition(Condition objCondition) { AccessCondition(objCondition); }
		public void DeleteCondition(Condition objCondition) { AccessCondition(objCondition); }
	}

	public class ZZSetting : BLogic
	{
		/// <summary>The setting's value, else cDefault; "YES" is true.</summary>
		public bool getBoolean(string cSETTING_CODE, string cDefault)
		{
			VContexts objRow = Trans.Select("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", cSETTING_CODE).FirstOrDefault();
			return (objRow == null ? cDefault : objRow["SETTING_VALUE"]) == "YES";
		}
	}

	public class ZZDefault : BLogic
	{
		public string UID_CODE = "";

		/// <summary>The value when not empty, else the default of the column for UID_CODE, else "".</summary>
		public string getDefault(string cCOLUMN_NAME, string cValue)
		{
			if (!string.IsNullOrEmpty(cValue)) return cValue;
			VContexts objRow = Trans.Select("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cCOLUMN_NAME).FirstOrDefault();
			return objRow == null ? "" : objRow["DEFAULT_VALUE"];
		}
	}

	public class ZZCaptions
	{
		public string DbName = "";
		private VContexts _Captions = new VContexts();

		public void LoadCaption()
		{
			foreach (VContexts objRow in new StreamContext(DbName).Select("SELECT * FROM ZZCAPTION"))
			{
				_Captions[objRow["UID_CODE"] + "." + objRow["LABEL_ID"]] = objRow["CAPTION"];
			}
		}

		/// <summary>The caption of the label, else the label itself.</summary>
		public string Caption(string cUID_CODE, string cLABEL_ID)
		{
			string cCaption = _Captions[cUID_CODE + "." + cLABEL_ID];
			return cCaption == "" ? cLABEL_ID : cCaption;
		}
	}

	/// <summary>The custom fields of UID_CODE, ordered by ORDINAL.</summary>
	public class ZZCDF : BLogic
	{
		public string UID_CODE = "";
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Select("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	public class XOption : BLogic
	{
		public string UID_CODE = "";
	}

	public class XDepend : BLogic
	{
		public string UID_CODE = "";
		public List<VContexts> Depends = new List<VContexts>();

		public void Process() { }
	}

	public class ZZHDKeyLib : BLogic
	{
	}

	public class ZZCOLUMN : BLogic
	{
		public bool PK_COLUMN_BIT = false;

		public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
		{
			PK_COLUMN_BIT = cTABLE_NAME != "" && Trans.PrimaryKey(cTABLE_NAME).Contains(cCOLUMN_NAME.ToUpper());
		}
	}

	/// <summary>Reads the ZUSQLHDM row of a query code into oZZQLite.</summary>
	public class ZZSQLStatement : BLogic
	{
		public string UID_CODE = "";
		public int Restrict = 0;
		public ZZQLite oZZQLite;

		public void Process(string cUSQL_CODE)
		{
			VContexts objRow = Trans.Select("SELECT * FROM ZUSQLHDM WHERE USQL_CODE = @p0", cUSQL_CODE).FirstOrDefault() ?? new VContexts();
			oZZQLite = new ZZQLite(Trans, objRow["FROM_CLAUSE"], objRow["WHERE_CLAUSE"], objRow["ORDER_CLAUSE"], Restrict);
		}
	}

	/// <summary>
	/// SELECT * FROM the stored from clause, with the stored where clause and the filters added,
	/// in the stored order, at most Restrict rows (0: all).
	/// </summary>
	public class ZZQLite
	{
		public string SQLStatement = "";
		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		private StreamContext _Trans;
		private string _From, _Where, _Order;
		private int _Restrict;
		private List<string> _Filters = new List<string>();
		private Dictionary<string, object> _Values = new Dictionary<string, object>();

		public ZZQLite(StreamContext objTrans, string cFrom, string cWhere, string cOrder, int nRestrict)
		{
			_Trans = objTrans;
			_From = cFrom;
			_Where = cWhere;
			_Order = cOrder;
			_Restrict = nRestrict;
		}

		/// <summary>The column contains the value; with ZZLOOKUP_ANY_COLUMN, any of the ";"-separated columns does.</summary>
		public void AddXWhereClause(string cKind, string cColumns, string cValue)
		{
			if (string.IsNullOrEmpty(cValue)) return;
			Condition objFilter = new Condition();
			foreach (string cColumn in cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new[] { cColumns }) objFilter.NewCondition().Expression(cColumn, cValue);
			string cSql = objFilter.Sql(_Values);
			if (cSql != "") _Filters.Add(cSql);
		}

		public void Make()
		{
			List<string> objWhere = new List<string>(_Filters);
			if (!string.IsNullOrEmpty(_Where)) objWhere.Insert(0, "(" + _Where + ")");
			SQLStatement = "SELECT * FROM " + _From
				+ (objWhere.Count == 0 ? "" : " WHERE " + string.Join(" AND ", objWhere))
				+ (string.IsNullOrEmpty(_Order) ? "" : " ORDER BY " + _Order)
				+ (_Restrict > 0 ? " LIMIT " + _Restrict : "");
			_Trans.Values = _Values;
			AttributeMappings = _Trans.Columns(SQLStatement, _Values);
		}
	}

	/// <summary>Runs CommandText with the values that ZZQLite gave the same context; at most Top rows (0: all).</summary>
	public class QueryRows
	{
		public string CommandText = "";
		public int Top = 0;
		private StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Index = 0;

		public QueryRows(StreamContext objTrans)
		{
			_Trans = objTrans;
		}

		public void Open()
		{
			_Rows.Clear();
			_Index = 0;
			_Trans.Read(CommandText, _Trans.Values, Top, r =>
			{
				object[] objRow = new object[r.FieldCount];
				r.GetValues(objRow);
				_Rows.Add(objRow);
			});
		}

		public bool EOF { get { return _Index >= _Rows.Count; } }
		public object this[int i] { get { return _Rows[_Index][i]; } }
		public void MoveNext() { _Index++; }
		public void Close() { _Rows.Clear(); }
	}
}
