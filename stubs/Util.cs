// Stand-in for the maker's framework utilities, which cannot be had: a small
// working replacement with only the members that the screen's files call.
namespace Ixlelin.Framework.Util
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Linq;
	using System.Text;
	using System.Web;
	using Dot.StreamObject;

	/// <summary>Named values; a missing name reads as "".</summary>
	public class VContexts : Dictionary<string, string>
	{
		public new string this[string cKey]
		{
			get { string cValue; return cKey != null && TryGetValue(cKey, out cValue) && cValue != null ? cValue : ""; }
			set { base[cKey] = value; }
		}

		public string getValue(string cKey) { return this[cKey]; }
		public void setValue(string cKey, string cValue) { this[cKey] = cValue; }
		public bool getBoolean(string cKey) { return this[cKey] == "YES"; }

		public int getInteger(string cKey)
		{
			int nValue;
			int.TryParse(this[cKey], out nValue);
			return nValue;
		}

		/// <summary>The values as Base64 of "name=value", joined by "|" (the form of PK_DATA).</summary>
		public override string ToString()
		{
			return string.Join("|", this.Select(e => ZZGeneral.Base64Encoder(e.Key + "=" + e.Value)));
		}

		public static VContexts Parse(string cText)
		{
			Spliter objSpliter = new Spliter(cText);
			objSpliter.DecodeBase64 = true;
			objSpliter.Split();
			return objSpliter;
		}
	}

	/// <summary>Splits "name=value" pairs separated by Separator, each Base64-encoded when DecodeBase64.</summary>
	public class Spliter : VContexts
	{
		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64 = false;
		private string _Text;

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}

		public void Split()
		{
			foreach (string cPart in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPart)) : cPart;
				int i = cPair.IndexOf(Separatorb);
				if (i >= 0) this[cPair.Substring(0, i)] = cPair.Substring(i + 1);
			}
		}
	}

	public static class ZZGeneral
	{
		private static readonly string DB_NAME = ConfigurationManager.AppSettings["DbName"];

		/// <summary>The name of the connection string that the configuration gives as DbName, read at first use.</summary>
		public static string DbName()
		{
			return DB_NAME;
		}

		/// <summary>A value of the current request, form or query string; "" when absent.</summary>
		public static string XRequest(string cName)
		{
			return HttpContext.Current.Request[cName] ?? "";
		}

		public static string Base64Encoder(string cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}
	}

	public static class Util
	{
		public static bool IsNullOrEmpty(string cText)
		{
			return string.IsNullOrEmpty(cText);
		}
	}

	public class XConvert
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public string ToString(object objValue)
		{
			return objValue == null ? "" : objValue.ToString();
		}

		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}

	/// <summary>Declared columns and rows; each row keeps its PK_DATA under that name.</summary>
	public class Wxf
	{
		public List<string> Columns = new List<string>();
		public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
		public string PK_DATA = "";
		private Dictionary<string, object> _Row;

		public void XDeclareStart() { Columns.Clear(); Rows.Clear(); }
		public void XDeclare(AttributeMapping objAttribute) { Columns.Add(objAttribute.Name); }
		public void XDeclareFinal() { }

		public void AddNew()
		{
			_Row = new Dictionary<string, object>();
			PK_DATA = "";
		}

		public object this[string cName]
		{
			set { _Row[cName] = value; }
		}

		public void Update()
		{
			_Row["PK_DATA"] = PK_DATA;
			Rows.Add(_Row);
		}
	}
}
