/*
 * Drives the screen's RETRIEVE actions through full requests, starting from the entries A1, B2 and
 * C3 that each test begins with. The actions are moving first, next, previous and last, hitting
 * either end of the data, reversing the order by a setting, opening an entry by code or link, and
 * quick lookup. Each step sends a fresh Request or Posts a rendered page back with some fields
 * changed, so all that carries between steps is the page's fields and the database.
 */
using Xunit;

public class BrowseTests : Screen
{
	[Fact]
	public void FirstNextLastAndTheEnds()
	{
		// FIRST with no code lands on A1. NEXT and LAST are both posted from that same A1 page,
		// not chained, so each move starts from the code held in the posted fields.
		string cPage = Request("ZZLiveBlock", "TB", "ZZEventArgs", "RETRIEVE;FIRST");
		Assert.Equal("A1", Code(cPage));
		Assert.Equal("B2", Code(Post(cPage, "ZZEventArgs", "RETRIEVE;NEXT")));
		Assert.Equal("C3", Code(Post(cPage, "ZZEventArgs", "RETRIEVE;LAST")));

		// PREV from A1 has nothing before it: the page reports DataBOF and keeps A1 and its fields
		// instead of clearing them. NEXT from C3 mirrors this with DataEOF.
		string cBOF = Post(cPage, "ZZEventArgs", "RETRIEVE;PREV");
		Assert.Equal("USQL_CODE DataBOF DataBOF", Messages(cBOF));
		Assert.Equal("A1", Code(cBOF));
		Assert.Equal("ZUSQLHDM", Field(cBOF, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		string cEOF = Post(Open("C3"), "ZZEventArgs", "RETRIEVE;NEXT");
		Assert.Equal("USQL_CODE DataEOF DataEOF", Messages(cEOF));
		Assert.Equal("C3", Code(cEOF));
	}

	[Fact]
	public void ReversedOrderAndEmptyTable()
	{
		// Setting ZZOrderByAsc to NO reverses browsing, so FIRST gives C3 and NEXT from C3 gives
		// B2. The setting is inserted inside the test because each construction clears ZZSETTING.
		Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
		Assert.Equal("C3", Code(Request("ZZLiveBlock", "TB", "ZZEventArgs", "RETRIEVE;FIRST")));
		Assert.Equal("B2", Code(Post(Open("C3"), "ZZEventArgs", "RETRIEVE;NEXT")));
		// Once the rows with security code T are gone, LAST reports DataBlank instead of landing
		// on an entry.
		Sql("DELETE FROM ZUSQLHDM WHERE ZSECURITY_CODE1 = 'T'");
		Assert.Equal("USQL_CODE DataBlank DataBlank", Messages(Request("ZZLiveBlock", "TB", "ZZEventArgs", "RETRIEVE;LAST")));
	}

	[Fact]
	public void OpenByCodeCancelAndLink()
	{
		// CANCEL posted from the C3 page goes back to A1, not to C3.
		string cPage = Open("C3");
		Assert.Equal("zzbutton", Field(cPage, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		Assert.Equal("ORDINAL", Field(cPage, "Txt_ZUSQLHDM_ORDER_CLAUSE"));
		Assert.Equal("BTNS_CODE = 'UPDATE'", Field(cPage, "Txt_ZUSQLHDM_WHERE_CLAUSE"));
		Assert.Equal("SEED", Field(cPage, "Txt_ZUSQLHDM_UZADD_USER"));
		Assert.Equal("A1", Code(Post(cPage, "ZZEventArgs", "RETRIEVE;CANCEL")));
		// A1's stored add time comes back as yyyy/MM/dd HH:mm:ss.
		Assert.Equal("2026/01/02 03:04:05", Field(Open("A1"), "Txt_ZUSQLHDM_UZADD_DATE"));

		// The link field opens its entry when no code is posted. When Txt_ZUSQLHDM_USQL_CODE is
		// posted with it, the code field wins: the link names B2, but A1 comes back.
		Assert.Equal("B2", Code(Request("ZZLiveBlock", "TB", "lnk_ZUSQLHDM_USQL_CODE", "B2", "ZZEventArgs", "RETRIEVE")));
		Assert.Equal("A1", Code(Post(cPage, "lnk_ZUSQLHDM_USQL_CODE", "B2", "Txt_ZUSQLHDM_USQL_CODE", "A1", "ZZEventArgs", "RETRIEVE")));
	}

	[Fact]
	public void LookupInAColumnOrAnyColumn()
	{
		// Naming a column searches only that column, case-insensitively: 'Caption' finds
		// ZZCAPTION, while 'update' finds nothing there and leaves the code empty. Left as
		// rendered, the field searches any column, so 'update' reaches C3's where clause.
		string cPage = Request("ZZLiveBlock", "TB");
		string cColumn = Post(cPage, "Txt_Quick_Field", "ZUSQLHDM.FROM_CLAUSE", "Txt_Quick_Lookup", "Caption", "ZZEventArgs", "RETRIEVE;LOOKUP");
		Assert.Equal("B2", Code(cColumn));
		Assert.Equal(new[] { "B2" }, Grid(cColumn));
		Assert.Equal("", Code(Post(cPage, "Txt_Quick_Field", "ZUSQLHDM.FROM_CLAUSE", "Txt_Quick_Lookup", "update", "ZZEventArgs", "RETRIEVE;LOOKUP")));
		string cAny = Post(cPage, "Txt_Quick_Lookup", "update", "ZZEventArgs", "RETRIEVE;LOOKUP");
		Assert.Equal("C3", Code(cAny));
		Assert.Equal(new[] { "C3" }, Grid(cAny));
	}
}
