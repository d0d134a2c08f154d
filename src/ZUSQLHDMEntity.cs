namespace Ixlelin.Entity
{
	using System;
	using Dot.StreamObject;

	/// <summary>A stored query definition: one row of ZUSQLHDM.</summary>
	public class ZUSQLHDMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "USQL_CODE")] public string USQL_CODE { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "FROM_CLAUSE")] public string FROM_CLAUSE { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ORDER_CLAUSE")] public string ORDER_CLAUSE { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "WHERE_CLAUSE")] public string WHERE_CLAUSE { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZADD_DATE")] public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZADD_USER")] public string ZADD_USER { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZCHG_DATE")] public DateTime ZCHG_DATE { get; set; }
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZCHG_USER")] public string ZCHG_USER { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_CODE1")] public string ZSECURITY_CODE1 { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_CODE2")] public string ZSECURITY_CODE2 { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_CODE3")] public string ZSECURITY_CODE3 { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_CODE4")] public string ZSECURITY_CODE4 { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_CODE5")] public string ZSECURITY_CODE5 { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_CODE6")] public string ZSECURITY_CODE6 { get; set; } = "";
		[AttributeMapping(TableName = "ZUSQLHDM", ColumnName = "ZSECURITY_RIGHT")] public int ZSECURITY_RIGHT { get; set; }
	}
}
