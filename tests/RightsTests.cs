/*
 * Checks two layers of rights: the action rights a logon holds on UID02003A in ZZDOCS_RIGHT, and
 * the ZZDATA_AUTH data rights that tie a logon to a security code. Logon binds each user to its
 * own live block, and the ZZLiveBlock a request posts decides which user it runs as.
 */
using Xunit;

public class RightsTests : Screen
{
	[Fact]
	public void EachActionNeedsItsRight()
	{
		// READER holds only ACCESS. It can read B2, but ADDNEW, UPDATE and DELETE each report
		// their missing right, and the table keeps five rows and B2's value.
		Logon("RO", "READER", "ACCESS");
		string cPage = Request("ZZLiveBlock", "RO", "Txt_ZUSQLHDM_USQL_CODE", "B2", "ZZEventArgs", "RETRIEVE");
		Assert.Equal("ZZCAPTION", Field(cPage, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		Assert.Equal("UID02003A NotAddnewRight", Messages(Post(cPage, "Txt_ZUSQLHDM_USQL_CODE", "D4", "ZZEventArgs", "ADDNEW")));
		Assert.Equal("UID02003A NotUpdateRight", Messages(Post(cPage, "Txt_ZUSQLHDM_FROM_CLAUSE", "X", "ZZEventArgs", "UPDATE")));
		Assert.Equal("UID02003A NotDeleteRight", Messages(Post(cPage, "ZZEventArgs", "DELETE")));
		Assert.Equal(5, Rows("SELECT 1 FROM ZUSQLHDM").Count);
		Assert.Single(Rows("SELECT 1 FROM ZUSQLHDM WHERE USQL_CODE = 'B2' AND FROM_CLAUSE = 'ZZCAPTION'"));

		// For this logon the security code and adding-user fields are left off the page, while
		// hidden fields still render. TESTER, opening the same entry, sees the adding user.
		Assert.DoesNotContain("Txt_ZUSQLHDM_USECURITY_CODE1", cPage);
		Assert.DoesNotContain("Txt_ZUSQLHDM_UZADD_USER", cPage);
		Assert.Equal("UID02003A", Field(cPage, "Txt_ZUSQLHDM_XUID_CODE"));
		Assert.Contains("<input type=\"hidden\" name=\"Txt_DATA_VFS_UXDIR_CODE\"", cPage);
		Assert.Equal("SEED", Field(Open("B2"), "Txt_ZUSQLHDM_UZADD_USER"));

		// A logon with every right except ACCESS is refused with NotAccessRight and shown no data.
		// So are an unknown live block and an empty one.
		Logon("NA", "NOACCESS", "ADDNEW", "UPDATE", "DELETE");
		foreach (string cLiveBlock in new[] { "NA", "UNKNOWN", "" })
		{
			string cDenied = Request("ZZLiveBlock", cLiveBlock, "Txt_ZUSQLHDM_USQL_CODE", "B2", "ZZEventArgs", "RETRIEVE");
			Assert.Equal("UID02003A NotAccessRight", Messages(cDenied));
			Assert.Equal("", Field(cDenied, "Txt_ZUSQLHDM_FROM_CLAUSE"));
		}
		// A request with no ZZLiveBlock at all is refused ADDNEW.
		Assert.Equal("UID02003A NotAddnewRight", Messages(Request("Txt_ZUSQLHDM_USQL_CODE", "D4", "Txt_ZUSQLHDM_FROM_CLAUSE", "X", "ZZEventArgs", "ADDNEW")));
	}

	[Fact]
	public void DataRightsBySecurityCode()
	{
		// Both logons get one security code each, and only HQUSER holds SECURITY_CODE. An entry
		// HQUSER adds takes code HQ, and HQUSER's FIRST lands on H1 rather than A1.
		Logon("HQ", "HQUSER", "ACCESS", "ADDNEW", "UPDATE", "DELETE", "SECURITY_CODE");
		Logon("BR", "BRUSER", "ACCESS", "ADDNEW", "UPDATE", "DELETE");
		Sql("INSERT INTO ZZDATA_AUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('HQUSER', 'ZUSQLHDM', 'HQ'), ('BRUSER', 'ZUSQLHDM', 'BR')");
		string cAdded = Request("ZZLiveBlock", "HQ", "Txt_ZUSQLHDM_USQL_CODE", "H1", "Txt_ZUSQLHDM_FROM_CLAUSE", "ZZBUTTON", "ZZEventArgs", "ADDNEW");
		Assert.Equal("HQ", Field(cAdded, "Txt_ZUSQLHDM_USECURITY_CODE1"));
		Assert.Equal("HQ", Rows("SELECT ZSECURITY_CODE1 FROM ZUSQLHDM WHERE USQL_CODE = 'H1'")[0]["ZSECURITY_CODE1"]);
		Assert.Equal("H1", Code(Request("ZZLiveBlock", "HQ", "ZZEventArgs", "RETRIEVE;FIRST")));

		// BRUSER cannot read, update or delete H1: the fields stay empty, writes report DataNotFd,
		// and the row survives. Live block DEMO still reads it.
		Assert.Equal("", Field(Request("ZZLiveBlock", "BR", "Txt_ZUSQLHDM_USQL_CODE", "H1", "ZZEventArgs", "RETRIEVE"), "Txt_ZUSQLHDM_FROM_CLAUSE"));
		Assert.Equal("USQL_CODE DataNotFd", Messages(Request("ZZLiveBlock", "BR", "Txt_ZUSQLHDM_USQL_CODE", "H1", "Txt_ZUSQLHDM_FROM_CLAUSE", "X", "ZZEventArgs", "UPDATE")));
		Assert.Equal("USQL_CODE DataNotFd", Messages(Request("ZZLiveBlock", "BR", "Txt_ZUSQLHDM_USQL_CODE", "H1", "ZZEventArgs", "DELETE")));
		Assert.Single(Rows("SELECT 1 FROM ZUSQLHDM WHERE USQL_CODE = 'H1' AND FROM_CLAUSE = 'ZZBUTTON'"));
		Assert.Equal("ZZBUTTON", Field(Request("ZZLiveBlock", "DEMO", "Txt_ZUSQLHDM_USQL_CODE", "H1", "ZZEventArgs", "RETRIEVE"), "Txt_ZUSQLHDM_FROM_CLAUSE"));
	}
}
