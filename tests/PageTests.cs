/*
 * Checks the rendered page itself: which fields, buttons and lookup controls appear, and in what
 * state. It also runs a whole add through posted fields alone, has ACTIVETAB bring back an earlier
 * lookup, stage and entry, and places and types custom fields from ZZCDF. The expectations are
 * matched against the HTML text, so attribute order, spacing and labels in the rendering are part
 * of what is checked.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PageTests : Screen
{
	[Fact]
	public void FirstRequestShowsTheScreen()
	{
		// A first request with no action shows the form with the clause boxes readonly, the lookup
		// set to any column through a hidden Txt_Quick_Field, and no Save button. The grid lists
		// every visible code in order, including the two rows the constructor keeps.
		string cPage = Request("ZZLiveBlock", "TB");
		foreach (string cField in new[] { "Query code</label> <input type=\"text\" name=\"Txt_ZUSQLHDM_USQL_CODE\"",
			"From clause</label> <textarea name=\"Txt_ZUSQLHDM_FROM_CLAUSE\" rows=\"2\" cols=\"60\">",
			"Order clause</label> <textarea name=\"Txt_ZUSQLHDM_ORDER_CLAUSE\" rows=\"2\" cols=\"60\" readonly>",
			"Where clause</label> <textarea name=\"Txt_ZUSQLHDM_WHERE_CLAUSE\" rows=\"2\" cols=\"60\" readonly>",
			"<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"ZZLOOKUP_ANY_COLUMN\">", "name=\"Txt_Quick_Lookup\"",
			"RETRIEVE;LOOKUP", "RETRIEVE;ACTIVETAB", "value=\"First\"", "value=\"New\"", "Security code 1</label>" })
		{
			Assert.Contains(cField, cPage);
		}
		Assert.DoesNotContain("value=\"Save\"", cPage);
		Assert.Equal(new[] { "A1", "B2", "C3", "QDD02003A", "QID02003A" }, Grid(cPage));
		// IsPostBack and ZZLiveBlock are hidden fields, so every Post of this page sends them back
		// and the next request runs for the same logon.
		Assert.Equal("Y", Field(cPage, "IsPostBack"));
		Assert.Equal("TB", Field(cPage, "ZZLiveBlock"));

		// With ZZLOOKUP_ANY_COLUMN set to NO, the hidden field becomes a select of columns, headed
		// by the code column.
		Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
		Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"ZUSQLHDM.USQL_CODE\">Query code</option>", Request("ZZLiveBlock", "TB"));
	}

	[Fact]
	public void AWholeAddThroughPostedFields()
	{
		// DEFAULT at stage ADDNEW fills the from clause and leaves the where clause editable.
		// ADDNEW at stage VIEW then stores the entry and returns a readonly form showing Save.
		string cNew = Post(Request("ZZLiveBlock", "TB"), "ZZEventArgs", "DEFAULT", "ZZEventStage", "ADDNEW");
		Assert.Equal("ZUSQLHDM", Field(cNew, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		Assert.Contains("name=\"Txt_ZUSQLHDM_WHERE_CLAUSE\" rows=\"2\" cols=\"60\">", cNew);
		string cAdded = Post(cNew, "Txt_ZUSQLHDM_USQL_CODE", "D4", "Txt_ZUSQLHDM_WHERE_CLAUSE", "USQL_CODE < 'B'", "ZZEventArgs", "ADDNEW", "ZZEventStage", "VIEW");
		Assert.Equal("", Messages(cAdded));
		// The adding user comes from the logon, and the security code T comes from TESTER's data
		// rights, not from any posted field.
		Assert.Equal("TESTER", Field(cAdded, "Txt_ZUSQLHDM_UZADD_USER"));
		Assert.Equal("T", Field(cAdded, "Txt_ZUSQLHDM_USECURITY_CODE1"));
		Assert.Contains("name=\"Txt_ZUSQLHDM_WHERE_CLAUSE\" rows=\"2\" cols=\"60\" readonly>", cAdded);
		Assert.Contains("value=\"Save\"", cAdded);
		var objRow = Rows("SELECT * FROM ZUSQLHDM WHERE USQL_CODE = 'D4'").Single();
		// ORDER_CLAUSE was never typed in by hand: the USQL_CODE that DEFAULT filled travelled
		// back through the posted fields into the row.
		Assert.Equal("ZUSQLHDM|USQL_CODE|USQL_CODE < 'B'|TESTER|T", string.Join("|", objRow["FROM_CLAUSE"], objRow["ORDER_CLAUSE"], objRow["WHERE_CLAUSE"], objRow["ZADD_USER"], objRow["ZSECURITY_CODE1"]));
		// ZADD_DATE is set, ZCHG_DATE stays empty, and no empty date renders as 01/01/0001.
		Assert.NotEqual("", objRow["ZADD_DATE"]);
		Assert.Equal("", objRow["ZCHG_DATE"]);
		Assert.DoesNotContain("01/01/0001", cAdded);
	}

	[Fact]
	public void ActiveTabBringsBackLookupStageAndEntry()
	{
		// A lookup by from clause, followed by opening C3 at stage UPDATE, builds the state that
		// ACTIVETAB has to restore.
		string cLookup = Post(Request("ZZLiveBlock", "TB"), "Txt_Quick_Field", "ZUSQLHDM.FROM_CLAUSE", "Txt_Quick_Lookup", "caption", "ZZEventArgs", "RETRIEVE;LOOKUP");
		string cEdit = Post(cLookup, "Txt_ZUSQLHDM_USQL_CODE", "C3", "ZZEventArgs", "RETRIEVE", "ZZEventStage", "UPDATE");
		// The code, lookup text, lookup column and stage are all posted empty. ACTIVETAB still
		// brings back C3, the lookup, the UPDATE stage with an editable order clause, and the
		// filtered grid, so none of these can come from the posted fields.
		string cTab = Post(cEdit, "Txt_ZUSQLHDM_USQL_CODE", "", "Txt_Quick_Lookup", "", "Txt_Quick_Field", "", "ZZVIEW_STAGEU_CODE", "", "ZZEventArgs", "RETRIEVE;ACTIVETAB");
		Assert.Equal("C3", Code(cTab));
		Assert.Equal("caption", Field(cTab, "Txt_Quick_Lookup"));
		Assert.Equal("ZUSQLHDM.FROM_CLAUSE", Field(cTab, "Txt_Quick_Field"));
		Assert.Equal("UPDATE", Field(cTab, "ZZVIEW_STAGEU_CODE"));
		Assert.Contains("name=\"Txt_ZUSQLHDM_ORDER_CLAUSE\" rows=\"2\" cols=\"60\">", cTab);
		Assert.Equal(new[] { "B2" }, Grid(cTab));

		// A lookup on any column comes back the same way, with the same text and the same grid.
		string cNoColumn = Request("ZZLiveBlock", "TB", "Txt_Quick_Lookup", "caption", "ZZEventArgs", "RETRIEVE;LOOKUP");
		string cBack = Post(cNoColumn, "ZZEventArgs", "RETRIEVE;ACTIVETAB");
		Assert.Equal("caption", Field(cBack, "Txt_Quick_Lookup"));
		Assert.Equal(Grid(cNoColumn), Grid(cBack));
	}

	[Fact]
	public void CustomFieldsByTypeInOrdinalOrder()
	{
		// The ORDINAL values place the custom fields among the built-in ones rather than after
		// them. Each CDF_TP_CODE picks an input type: D date, L checkbox, N number, C text.
		// CDF_L's LABEL_ID makes its label "Screen" rather than its name "Note".
		Sql("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, LABEL_ID, ORDINAL) VALUES"
			+ " ('UID02003A', 'DUE', 'D', 'Due on', '', 103000), ('UID02003A', 'ACT', 'L', 'Active', '', 104000),"
			+ " ('UID02003A', 'AMT', 'N', 'Amount', '', 109000), ('UID02003A', 'L', 'C', 'Note', 'lbl_XUID_CODE', 101000)");
		string cPage = Request("ZZLiveBlock", "TB", "Txt_CDF_AMT", "12.5", "Txt_CDF_ACT", "YES");
		// The pattern collects the field name from each labelled input or textarea in page order,
		// and Take(8) keeps the form's first eight.
		Assert.Equal(new[] { "CDF_L", "ZUSQLHDM_USQL_CODE", "CDF_DUE", "CDF_ACT", "ZUSQLHDM_FROM_CLAUSE", "ZUSQLHDM_ORDER_CLAUSE", "ZUSQLHDM_WHERE_CLAUSE", "CDF_AMT" },
			Regex.Matches(cPage, "<div><label>[^<]*</label> <(?:input type=\"[a-z]+\"|textarea) name=\"Txt_([A-Z_0-9]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Take(8));
		Assert.Contains("Screen</label> <input type=\"text\" name=\"Txt_CDF_L\"", cPage);
		Assert.Contains("Due on</label> <input type=\"date\" name=\"Txt_CDF_DUE\"", cPage);
		// Posted values fill custom fields: YES checks the box, and 12.5 goes into the number
		// input.
		Assert.Contains("Active</label> <input type=\"checkbox\" name=\"Txt_CDF_ACT\" value=\"YES\" checked>", cPage);
		Assert.Contains("Amount</label> <input type=\"number\" name=\"Txt_CDF_AMT\" value=\"12.5\"", cPage);
	}
}
