/*
 * Calls UID02003AM directly, alongside the page, to check Search. Search runs the query stored
 * under QID02003A against a column and a text, honours the Top limit, keys its rows with the same
 * PK_DATA an entity computes, and refuses a logon without access. A second test checks the grid's
 * paging and picking a row by the key the grid renders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

public class QueryTests : Screen
{
	/// <summary>
	/// Trans and ZZLOGON_ID are set before Initialize. T1 names the column to search and V1 the
	/// text.
	/// </summary>
	private static UID02003AE Search(string cLogon, int nTop, string cText)
	{
		UID02003AM objLogic = new UID02003AM();
		objLogic.Trans = Db;
		objLogic.ZZLOGON_ID = cLogon;
		objLogic.Initialize();
		XEventArgs objArgs = new XEventArgs();
		objArgs.Top = nTop;
		objArgs.Data["T1"] = "ZUSQLHDM.FROM_CLAUSE";
		objArgs.Data["V1"] = cText;
		return objLogic.Search(objArgs, new UID02003AE());
	}

	/// <summary>
	/// The key that an entity holding only this code produces; Search's row keys are compared
	/// against it.
	/// </summary>
	private static string PK_DATA(string cCode)
	{
		UID02003AE objEntity = new UID02003AE();
		objEntity.USQL_CODE = cCode;
		return objEntity.PK_DATA;
	}

	[Fact]
	public void SearchRunsTheStoredQuery()
	{
		// 'zz' matches the from clauses of B2 and C3. A Top of 0 still yields one row, and a logon
		// without rights gets NotAccessRight as the result's only exception.
		List<Dictionary<string, object>> objRows = Search("TESTER", 5, "zz").Wxf.Rows;
		Assert.Equal(new[] { "B2", "C3" }, objRows.Select(r => r["USQL_CODE"]));
		Assert.Equal(new[] { PK_DATA("B2"), PK_DATA("C3") }, objRows.Select(r => r["PK_DATA"]));
		Assert.Equal("zzbutton", objRows[1]["FROM_CLAUSE"]);
		Assert.Single(Search("TESTER", 0, "zz").Wxf.Rows);
		Assert.Equal("UID02003A NotAccessRight", Search("NOBODY", 5, "zz").Exceptions.Single().Message.Trim());

		// Editing QID02003A's where clause through the page changes the stored query, so Search
		// and the page's grid both drop B2.
		string cPage = Request("ZZLiveBlock", "DEMO", "Txt_ZUSQLHDM_USQL_CODE", "QID02003A", "ZZEventArgs", "RETRIEVE");
		Post(cPage, "Txt_ZUSQLHDM_WHERE_CLAUSE", "USQL_CODE <> 'B2'", "ZZEventArgs", "UPDATE");
		Assert.Equal(new[] { "C3" }, Search("TESTER", 5, "zz").Wxf.Rows.Select(r => r["USQL_CODE"]));
		Assert.DoesNotContain("B2", Grid(Request("ZZLiveBlock", "TB")));
		// With twelve more matches, a Top of 12 returns exactly twelve rows.
		Sql("INSERT INTO ZUSQLHDM (USQL_CODE, FROM_CLAUSE, ZSECURITY_CODE1) SELECT 'G' || lpad(i::text, 2, '0'), 'ZZBUTTON', 'T' FROM generate_series(1, 12) i");
		Assert.Equal(12, Search("TESTER", 12, "zz").Wxf.Rows.Count);
	}

	[Fact]
	public void GridPagesAndPicksARow()
	{
		// Twenty extra rows make 25, and the grid shows fifteen per page. Page two holds the last
		// ten codes, and the open entry's row carries ZZPointer.
		Sql("INSERT INTO ZUSQLHDM (USQL_CODE, FROM_CLAUSE, ZSECURITY_CODE1) SELECT 'G' || lpad(i::text, 2, '0'), 'ZUSQLHDM', 'T' FROM generate_series(1, 20) i");
		string cPage = Open("B2");
		List<string> objCodes = Grid(cPage);
		Assert.Equal(15, objCodes.Count);
		Assert.Equal("A1", objCodes[0]);
		Assert.Matches("<tr class=\"ZZPointer\"><td>[^/]*</td><td>B2<", cPage);
		Assert.Equal(new[] { "G13", "G14", "G15", "G16", "G17", "G18", "G19", "G20", "QDD02003A", "QID02003A" }, Grid(Post(cPage, "Wxf_PAGE", "2")));

		// The key is read from C3's PICKUP call in the grid and posted in ZZEventOpts, and
		// RETRIEVE;PICKUP opens that entry.
		string cKey = Regex.Match(cPage, "PICKUP&#39;,&#39;([^&]*)&#39;\\)\"></td><td>C3<").Groups[1].Value;
		string cPicked = Post(cPage, "ZZEventArgs", "RETRIEVE;PICKUP", "ZZEventOpts", cKey);
		Assert.Equal("C3", Code(cPicked));
		Assert.Equal("zzbutton", Field(cPicked, "Txt_ZUSQLHDM_FROM_CLAUSE"));
	}
}
