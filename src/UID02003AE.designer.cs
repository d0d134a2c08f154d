namespace Ixlelin.UserPanel
{
    using System.Collections.Generic;
    using Dot.StreamObject;
    using Ixlelin.Framework.Util;

    public class UID02003AE : EntityObject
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
		
		[AttributeMapping (TableName = "ZUSQLHDM",ColumnName = "WHERE_CLAUSE")]
        public string WHERE_CLAUSE 
		{
			get { return _WHERE_CLAUSE; }
			set { _WHERE_CLAUSE = value; }
		}
		
		

		public List <LogisticException> Exceptions = new List<LogisticException>();

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
                        

        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }
		
        public Wxf Wxf
        {
          	get { return _Wxf; }
            set { _Wxf = value; }
        }
		public string  PK_DATA
        {
			get { return ZZGeneral.Base64Encoder ("USQL_CODE=" + USQL_CODE); }
        }
        
        
        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }
        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
		private string _USQL_CODE = "";
		private string _FROM_CLAUSE = "";
		private string _ORDER_CLAUSE = "";
		private string _WHERE_CLAUSE = "";

		private string _DATA_ATVT_CODE = "";
		private string _DATA_STATUS_CODE = "Unproven";
		private string _ATVT_CODE = "";
		
		private string _P_DATA = "";
		
		private Wxf _Wxf = new Wxf();
		
		private string _USECURITY_CODE1 = "";
		private string _USECURITY_CODE2 = "";
		private string _USECURITY_CODE3 = "";
		private string _USECURITY_CODE4 = "";
		private string _USECURITY_CODE5 = "";
		private string _USECURITY_CODE6 = "";
		private int _USECURITY_RIGHT = 50;
		
		private string _UZADD_DATE = "";
		private string _UZADD_USER = "";
		private string _UZCHG_DATE = "";
		private string _UZCHG_USER = "";
	}
}
