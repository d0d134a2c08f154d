using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives UID02003AUI as the host does, on the test database: the entries A1, B2, C3 (security code T)
/// and the logon TESTER (live block TB) with every right on UID02003A, whose data rights give code T.
/// </summary>
public abstract class Screen
{
	// Mono reads configuration through System.Web once a request exists, which fails outside a host: the
	// configuration and System.Transactions (which Npgsql uses) are read first, as a host would have them.
	protected static StreamContext Db;

	static Screen()
	{
		new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress).Dispose();
		Db = new StreamContext(Ixlelin.Framework.Util.ZZGeneral.DbName());
	}

	protected Screen()
	{
		Sql("DELETE FROM ZUSQLHDM WHERE USQL_CODE NOT IN ('QID02003A', 'QDD02003A')");
		Sql("UPDATE ZUSQLHDM SET WHERE_CLAUSE = '' WHERE USQL_CODE = 'QID02003A'");
		Sql("DELETE FROM ZZSETTING; DELETE FROM ZZCDF; DELETE FROM ZZDATA_AUTH; DELETE FROM ZZDOCS_RIGHT WHERE LOGON_ID <> 'ADMIN'");
		Sql("INSERT INTO ZUSQLHDM (USQL_CODE, FROM_CLAUSE, ORDER_CLAUSE, WHERE_CLAUSE, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1) VALUES"
			+ " ('A1', 'ZUSQLHDM', 'USQL_CODE', '', '2026-01-02 03:04:05', 'SEED', 'T'), ('B2', 'ZZCAPTION', '', '', now(), 'SEED', 'T'),"
			+ " ('C3', 'zzbutton', 'ORDINAL', 'BTNS_CODE = ''UPDATE''', now(), 'SEED', 'T')");
		Logon("TB", "TESTER", "ACCESS", "ADDNEW", "UPDATE", "DELETE", "SECURITY_CODE");
		Sql("INSERT INTO ZZDATA_AUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('TESTER', 'ZUSQLHDM', 'T')");
	}

	protected static void Sql(string cSql, params object[] objValues)
	{
		Db.Execute(cSql, Enumerable.Range(0, objValues.Length).ToDictionary(i => "@p" + i, i => objValues[i]));
	}

	protected static List<Ixlelin.Framework.Util.VContexts> Rows(string cSql, params object[] objValues)
	{
		return Db.Select(cSql, objValues);
	}

	protected static void Logon(string cLiveBlock, string cLogon, params string[] cRights)
	{
		Sql("DELETE FROM ZZLIVE_BLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
		Sql("INSERT INTO ZZLIVE_BLOCK VALUES (@p0, @p1, 'en')", cLiveBlock, cLogon);
		foreach (string cRight in cRights) Sql("INSERT INTO ZZDOCS_RIGHT VALUES ('UID02003A', @p0, @p1)", cLogon, cRight);
	}

	/// <summary>One request with the given names and values, as the host calls the handler; the page it renders.</summary>
	protected static string Request(params string[] cValues)
	{
		string cQuery = string.Join("&", Enumerable.Range(0, cValues.Length / 2).Select(i => cValues[2 * i] + "=" + HttpUtility.UrlEncode(cValues[2 * i + 1])));
		StringWriter objWriter = new StringWriter();
		HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02003A.aspx", cQuery), new HttpResponse(objWriter));
		new UID02003AUI().ProcessRequest(HttpContext.Current);
		return objWriter.ToString();
	}

	/// <summary>Posts the page's own fields back, as a browser does, with the given ones changed.</summary>
	protected static string Post(string cPage, params string[] cValues)
	{
		Dictionary<string, string> objFields = new Dictionary<string, string>();
		foreach (Match m in Regex.Matches(cPage, "<input type=\"(?:hidden|text|date|number)\" name=\"([^\"]*)\" value=\"([^\"]*)\"|<textarea name=\"([^\"]*)\"[^>]*>([^<]*)<"))
		{
			objFields[HttpUtility.HtmlDecode(m.Groups[1].Value + m.Groups[3].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value + m.Groups[4].Value);
		}
		for (int i = 0; i < cValues.Length; i += 2) objFields[cValues[i]] = cValues[i + 1];
		return Request(objFields.SelectMany(f => new[] { f.Key, f.Value }).ToArray());
	}

	/// <summary>The value of a field on the page.</summary>
	protected static string Field(string cPage, string cName)
	{
		Match m = Regex.Match(cPage, "(?:name|id)=\"" + cName + "\"(?: value=\"([^\"]*)\"[^>]*>|[^>]*>([^<]*)<)");
		Assert.True(m.Success, cName + " is not on the page");
		return HttpUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value);
	}

	protected static string Code(string cPage)
	{
		return Field(cPage, "Txt_ZUSQLHDM_USQL_CODE");
	}

	/// <summary>The messages on the page.</summary>
	protected static string Messages(string cPage)
	{
		return string.Join(";", Regex.Matches(cPage, "class=\"ZZException\">([^<]*)<").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value).Trim()));
	}

	/// <summary>The codes of the grid's rows.</summary>
	protected static List<string> Grid(string cPage)
	{
		return Regex.Matches(cPage, "PICKUP&#39;,&#39;[^&]*&#39;\\)\"></td><td>([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
	}

	protected static string Open(string cCode)
	{
		return Request("ZZLiveBlock", "TB", "Txt_ZUSQLHDM_USQL_CODE", cCode, "ZZEventArgs", "RETRIEVE");
	}
}
