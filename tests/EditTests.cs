/*
 * Checks the writing actions end to end: DEFAULT, ADDNEW, UPDATE, DELETE and a user-defined
 * action, each posted over a rendered page. The page's messages and fields are read back, and
 * ZUSQLHDM is queried directly to confirm what was stored. Failed checks and failed writes leave
 * no row behind, and the screen keeps working afterwards.
 */
using Xunit;

public class EditTests : Screen
{
	[Fact]
	public void DefaultFillsOnlyEmptyFields()
	{
		// DEFAULT fills only empty fields: the posted code and order clause survive, the from
		// clause gets ZUSQLHDM, and the where clause stays empty.
		string cPage = Post(Request("ZZLiveBlock", "TB"), "Txt_ZUSQLHDM_USQL_CODE", "D4", "Txt_ZUSQLHDM_ORDER_CLAUSE", "LABEL_ID", "ZZEventArgs", "DEFAULT");
		Assert.Equal("D4", Code(cPage));
		Assert.Equal("ZUSQLHDM", Field(cPage, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		Assert.Equal("LABEL_ID", Field(cPage, "Txt_ZUSQLHDM_ORDER_CLAUSE"));
		Assert.Equal("", Field(cPage, "Txt_ZUSQLHDM_WHERE_CLAUSE"));
	}

	[Fact]
	public void AddNewNeedsCodeAndFromClauseAndANewCode()
	{
		string cPage = Request("ZZLiveBlock", "TB");
		// A code of a single space counts as missing. Each refused ADDNEW names the field at
		// fault, and an existing code is named in DataExist. B2's unchanged from clause and the
		// count of five rows (three seeded plus the two kept ones) show that none of them wrote.
		Assert.Equal("USQL_CODE DataMiss", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", " ", "Txt_ZUSQLHDM_FROM_CLAUSE", "X", "ZZEventArgs", "ADDNEW")));
		Assert.Equal("FROM_CLAUSE DataMiss", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", "D4", "ZZEventArgs", "ADDNEW")));
		Assert.Equal("USQL_CODE DataExist B2", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", "B2", "Txt_ZUSQLHDM_FROM_CLAUSE", "X", "ZZEventArgs", "ADDNEW")));
		Assert.Equal("ZZCAPTION", Rows("SELECT FROM_CLAUSE FROM ZUSQLHDM WHERE USQL_CODE = 'B2'")[0]["FROM_CLAUSE"]);
		Assert.Equal(5, Rows("SELECT 1 FROM ZUSQLHDM").Count);
	}

	[Fact]
	public void AFailureInProcessLeavesNothingAndTheScreenGoesOn()
	{
		// The fourteen-character code passes the screen's checks but the database refuses it. Its
		// error text reaches the page, the code stays in its field, and no row is kept.
		string cPage = Request("ZZLiveBlock", "TB", "Txt_ZUSQLHDM_USQL_CODE", "R2345678901234", "Txt_ZUSQLHDM_FROM_CLAUSE", "X", "ZZEventArgs", "ADDNEW");
		Assert.Equal("R2345678901234", Code(cPage));
		Assert.Contains("value too long", Messages(cPage));
		Assert.Empty(Rows("SELECT 1 FROM ZUSQLHDM WHERE USQL_CODE LIKE 'R2%'"));
		// Posting that same page with a short code adds it, so the failure left the screen usable.
		Assert.Equal("", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", "R3", "ZZEventArgs", "ADDNEW")));
		Assert.Single(Rows("SELECT 1 FROM ZUSQLHDM WHERE USQL_CODE = 'R3'"));
	}

	[Fact]
	public void UpdateStampsTheChangeAndNeedsTheEntry()
	{
		// UPDATE stores the new clause and stamps ZCHG_USER and ZCHG_DATE with the logon, while
		// ZADD_USER stays as seeded. Updating code Z9, which has no row, reports DataNotFd.
		string cPage = Post(Open("B2"), "Txt_ZUSQLHDM_WHERE_CLAUSE", "UID_CODE = 'UID02003A'", "ZZEventArgs", "UPDATE");
		Assert.Equal("", Messages(cPage));
		Assert.Equal("TESTER", Field(cPage, "Txt_ZUSQLHDM_UZCHG_USER"));
		var objRow = Rows("SELECT * FROM ZUSQLHDM WHERE USQL_CODE = 'B2'")[0];
		Assert.Equal("UID_CODE = 'UID02003A'", objRow["WHERE_CLAUSE"]);
		Assert.Equal("TESTER", objRow["ZCHG_USER"]);
		Assert.NotEqual("", objRow["ZCHG_DATE"]);
		Assert.Equal("SEED", objRow["ZADD_USER"]);
		Assert.Equal("USQL_CODE DataNotFd", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", "Z9", "ZZEventArgs", "UPDATE")));
	}

	[Fact]
	public void DeleteShowsTheNextEntry()
	{
		// After DELETE the page shows the following entry, C3, with its own fields. Deleting B2 a
		// second time reports DataNotFd.
		string cPage = Post(Open("B2"), "ZZEventArgs", "DELETE");
		Assert.Equal("", Messages(cPage));
		Assert.Equal("C3", Code(cPage));
		Assert.Equal("zzbutton", Field(cPage, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		Assert.Empty(Rows("SELECT 1 FROM ZUSQLHDM WHERE USQL_CODE = 'B2'"));
		Assert.Equal("USQL_CODE DataNotFd", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", "B2", "ZZEventArgs", "DELETE")));
	}

	[Fact]
	public void UserDefinedActionPassesTheEntryThrough()
	{
		// APPROVE;X is outside the built-in actions: it hands back the posted where clause and
		// echoes ZZEventStage into ZZVIEW_STAGEU_CODE without writing, so B2's stored where clause
		// stays empty.
		string cPage = Post(Open("B2"), "Txt_ZUSQLHDM_WHERE_CLAUSE", "1 = 1", "ZZEventArgs", "APPROVE;X", "ZZEventStage", "DONE");
		Assert.Equal("", Messages(cPage));
		Assert.Equal("1 = 1", Field(cPage, "Txt_ZUSQLHDM_WHERE_CLAUSE"));
		Assert.Equal("DONE", Field(cPage, "ZZVIEW_STAGEU_CODE"));
		Assert.Equal("", Rows("SELECT WHERE_CLAUSE FROM ZUSQLHDM WHERE USQL_CODE = 'B2'")[0]["WHERE_CLAUSE"]);
	}
}
