/*
 * Holds the values of one ZUSQLHDM row as plain get/set properties, each backed by a private field
 * and tagged with an AttributeMapping that pairs it with a column of that table. The three clause
 * properties carry the query text, and the rest carry codes, users, dates and a right. No property
 * depends on another, so there is no required order of calls. A new instance holds whatever the
 * field initializers give until something assigns it.
 */
namespace Ixlelin.Entity
{
    using System;
    using Dot.StreamObject;

    /// <summary>A stored query definition: one row of ZUSQLHDM.</summary>
    public class ZUSQLHDMEntity : EntityObject
    {
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "USQL_CODE")]
        public string USQL_CODE 
		{
			get { return _USQL_CODE; }
			set { _USQL_CODE = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "FROM_CLAUSE")]
        public string FROM_CLAUSE 
		{
			get { return _FROM_CLAUSE; }
			set { _FROM_CLAUSE = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ORDER_CLAUSE")]
        public string ORDER_CLAUSE 
		{
			get { return _ORDER_CLAUSE; }
			set { _ORDER_CLAUSE = value; }
		}
		
		/// <summary>
		/// The setters store any value they are given, null included, without checks, so a null
		/// assigned here replaces the "" default.
		/// </summary>
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "WHERE_CLAUSE")]
        public string WHERE_CLAUSE 
		{
			get { return _WHERE_CLAUSE; }
			set { _WHERE_CLAUSE = value; }
		}
		
		/// <summary>
		/// ZADD_DATE, ZADD_USER, ZCHG_DATE and ZCHG_USER are independent properties, and nothing in
		/// this class updates one when another changes.
		/// </summary>
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE 
		{
			get { return _ZADD_DATE; }
			set { _ZADD_DATE = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZADD_USER")]
        public string ZADD_USER 
		{
			get { return _ZADD_USER; }
			set { _ZADD_USER = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE 
		{
			get { return _ZCHG_DATE; }
			set { _ZCHG_DATE = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZCHG_USER")]
        public string ZCHG_USER 
		{
			get { return _ZCHG_USER; }
			set { _ZCHG_USER = value; }
		}
		
		/// <summary>
		/// The six ZSECURITY_CODEn values are separate string properties, not a collection, so code
		/// that handles them together must name each one.
		/// </summary>
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1 
		{
			get { return _ZSECURITY_CODE1; }
			set { _ZSECURITY_CODE1 = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2 
		{
			get { return _ZSECURITY_CODE2; }
			set { _ZSECURITY_CODE2 = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3 
		{
			get { return _ZSECURITY_CODE3; }
			set { _ZSECURITY_CODE3 = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4 
		{
			get { return _ZSECURITY_CODE4; }
			set { _ZSECURITY_CODE4 = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5 
		{
			get { return _ZSECURITY_CODE5; }
			set { _ZSECURITY_CODE5 = value; }
		}
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6 
		{
			get { return _ZSECURITY_CODE6; }
			set { _ZSECURITY_CODE6 = value; }
		}
		
		/// <summary>
		/// ZSECURITY_RIGHT is the only int property, and its setter accepts any int without a range
		/// check.
		/// </summary>
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT 
		{
			get { return _ZSECURITY_RIGHT; }
			set { _ZSECURITY_RIGHT = value; }
		}
		
		/// <summary>
		/// String fields start as "" rather than null, so a new instance reads "" from every string
		/// property until it is assigned.
		/// </summary>
		private string _USQL_CODE = "";
		private string _FROM_CLAUSE = "";
		private string _ORDER_CLAUSE = "";
		private string _WHERE_CLAUSE = "";
		/// <summary>
		/// DateTime is a value type and cannot be null, so both date fields start at
		/// DateTime.MinValue, and a check for an unset date must compare with MinValue.
		/// </summary>
		private DateTime _ZADD_DATE = DateTime.MinValue;
		private string _ZADD_USER = "";
		private DateTime _ZCHG_DATE = DateTime.MinValue;
		private string _ZCHG_USER = "";
		private string _ZSECURITY_CODE1 = "";
		private string _ZSECURITY_CODE2 = "";
		private string _ZSECURITY_CODE3 = "";
		private string _ZSECURITY_CODE4 = "";
		private string _ZSECURITY_CODE5 = "";
		private string _ZSECURITY_CODE6 = "";
		private int _ZSECURITY_RIGHT = 0;
	}
}
