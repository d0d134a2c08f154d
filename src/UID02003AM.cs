/*
 * Maintains rows of the ZUSQLHDM table, each keyed by USQL_CODE and holding FROM, WHERE and ORDER
 * clause text, for screen UID02003A. Initialize must run first: it hands the ZZLiveBlock, Trans
 * and ZZLOGON_ID values, which this class reads but does not declare, to the helper objects. Every
 * data operation first checks the document right for "UID02003A". Failures are reported by adding
 * a LogisticException to the entity's Exceptions list instead of throwing, and the same entity is
 * returned. Search fills a grid through a stored query, Retrieves steps record by record, and
 * AddNew, Update and Delete write through Trans.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
	/// <summary>
	///Spec Of Coding: <br/>
	///Client <> Business Logic <> Data Object <br/>
	///AppName       : UID02003A          : Table Maintenance           <br/>
	///Business Logic: Ixlelin.UserPanel.UID02003AM : Version 1.0.0 : Generate Date 2011/09/24 17:40:38 Saturday 		<br/>
	///	
	///</summary>
	public class UID02003AM: BLogic
	{
		/// <summary>
		/// Used as the source tag for the ZZTrace.Debug calls in Retrieves.
		/// </summary>
		const string ZFILE_NAME = "UID02003AM";
		const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Retrieves, Update and Delete each replace objCondition, and Update and Delete replace
		/// objRetrieveEntity, so these only ever hold the latest call's criteria.
		/// </summary>
		CriteriaRetrieve objRetrieveEntity = null;
		List<EntityObject> objEntityContainer = null;
		Condition objCondition = null;

		/// <summary>
		/// The helpers are created here but have no Trans or logon until Initialize wires them.
		/// </summary>
		private ZZDefault objDefault = new Ixlelin.Framework.ZZDefault();
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private ZZSetting _Setting = new ZZSetting();
		private XConvert _Convert = new XConvert();

		public UID02003AM()
		{
			// Set in the constructor, so getDefault lookups in Default are tied to this screen
			// code even before Initialize runs.
			objDefault.UID_CODE = "UID02003A";
		}
		#region Ixlelin.UserPanel.UID02003AM-Method
		/// <summary>
		/// Business Logic初始化程序
		/// </summary>
		public void Initialize()
		{
			objDefault.ZZLiveBlock = ZZLiveBlock;
			objDefault.Trans = Trans;
			objDefault.ZZLOGON_ID = ZZLOGON_ID;

			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;

			_DataPermission.ZZLiveBlock = ZZLiveBlock;
			_DataPermission.Trans = Trans;
			_DataPermission.TABLE_NAME = "ZUSQLHDM";
			_DataPermission.ZZLOGON_ID = ZZLOGON_ID;
			// Runs after TABLE_NAME and ZZLOGON_ID are assigned, so the rights it computes are for
			// this table and user; AccessCondition, UpdateCondition and DeleteCondition later
			// apply them.
			_DataPermission.DataAccessRight();

			_DocsPermission.ZZLiveBlock = ZZLiveBlock;
			_DocsPermission.Trans = Trans;

			_Setting.ZZLOGON_ID = ZZLOGON_ID;
			_Setting.Trans = Trans;
		}

		/// <summary>
		/// Verify Method
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE Verify(UID02003AE _Entity) 
		{
			// Trimming comes before the emptiness test, so a code of "  " becomes "" and is
			// flagged DataMiss; a null code would throw here before Util.IsNullOrEmpty is reached.
			_Entity.USQL_CODE = _Entity.USQL_CODE.Trim();
			
			if (Util.IsNullOrEmpty(_Entity.USQL_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataMiss", ""));
			}
			
			// Both checks run without returning early, so the caller sees every missing field at
			// once; WHERE_CLAUSE and ORDER_CLAUSE are optional and FROM_CLAUSE is not trimmed.
			if (Util.IsNullOrEmpty(_Entity.FROM_CLAUSE))
			{
				_Entity.Exceptions.Add(new LogisticException("FROM_CLAUSE", "DataMiss", ""));
			}
			return _Entity;
		}

		/// <summary>
		/// Verify _Entitys Method
		/// </summary>
		/// <param name="_Entitys"></param>
		/// <returns></returns>
		public List<UID02003AE> Verify(List<UID02003AE> _Entitys) 
		{
			// The returned list is new, but its items are the same objects, changed in place by
			// the single-entity Verify.
			List<UID02003AE> cUID02003AEs = new List<UID02003AE>();

			foreach (UID02003AE cUID02003AE in _Entitys)
			{
				cUID02003AEs.Add(this.Verify(cUID02003AE));
			}
			return cUID02003AEs;
		}

		/// <summary>
		/// Default Method
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE Default(UID02003AE _Entity)
		{
			// Each field is passed through getDefault together with its current value, keyed by
			// column name under this screen's UID_CODE.
			_Entity.USQL_CODE = objDefault.getDefault("USQL_CODE", _Entity.USQL_CODE);
			_Entity.FROM_CLAUSE = objDefault.getDefault("FROM_CLAUSE", _Entity.FROM_CLAUSE);
			_Entity.ORDER_CLAUSE = objDefault.getDefault("ORDER_CLAUSE", _Entity.ORDER_CLAUSE);
			_Entity.WHERE_CLAUSE = objDefault.getDefault("WHERE_CLAUSE", _Entity.WHERE_CLAUSE);
			return _Entity;
		}

		/// <summary>
		/// Default _Entitys Method
		/// </summary>
		/// <param name="_Entitys"></param>
		/// <returns></returns>
		public List<UID02003AE> Default(List<UID02003AE> _Entitys) 
		{
			List<UID02003AE> cUID02003AEs = new List<UID02003AE>();

			foreach (UID02003AE cUID02003AE in _Entitys)
			{
				cUID02003AEs.Add(this.Default(cUID02003AE));
			}
			return cUID02003AEs;
		}

		/// <summary>
		/// Search Method
		/// </summary>
		/// <param name="objEventArgs"></param>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE Search(XEventArgs objEventArgs, UID02003AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02003A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02003A", "NotAccessRight", ""));
				return _Entity;
			}
			ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
			oZZSQLStatement.Trans = Trans;
			oZZSQLStatement.UID_CODE = "UID02003A";
			oZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
			// Restrict is one above the page size while QueryRows.Top below uses the page size
			// itself; for example, Top 50 gives Restrict 51 and Top 50.
			oZZSQLStatement.Restrict = objEventArgs.Top + 1;
			oZZSQLStatement.Process("QID02003A");
			ZZQLite objZZQLite = oZZSQLStatement.oZZQLite;

			// The T1/V1 to T3/V3 filter pairs from the event data are all added before Make, which
			// must run last because SQLStatement is read right after.
			objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
			objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
			objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
			objZZQLite.Make();
			QueryRows objQueryRows = new QueryRows(Trans);
			objQueryRows.CommandText = objZZQLite.SQLStatement;
			
			objQueryRows.Top = objEventArgs.Top;
			objQueryRows.Open();
					
			// Columns are declared in AttributeMappings order, and the row loop reads values by
			// that same index, so query column order and mapping order must match.
			Wxf objWxf = new Wxf();
			objWxf.XDeclareStart();
			foreach (AttributeMapping objAttribute in objZZQLite.AttributeMappings)
			{
				objWxf.XDeclare(objAttribute);
			}
			objWxf.XDeclareFinal();
			
			ZZCOLUMN objField = new ZZCOLUMN();
			objField.Trans = Trans;
			
			// For each row, every column that ZZCOLUMN marks as a key adds Base64("COLUMN=value"),
			// joined by "|"; for example, key USQL_CODE with value A1 gives
			// Base64("USQL_CODE=A1"). The Base64 alphabet has no "|", so the joined string splits
			// back without ambiguity.
			string PK_DATA = "";
			while (!objQueryRows.EOF)
			{
				PK_DATA = "";
				objWxf.AddNew();
				
				int i = 0;
				foreach (AttributeMapping objAttribute in objZZQLite.AttributeMappings)
				{
					object objValue = objQueryRows[i];
					objWxf[objAttribute.Name] = objValue;

					// Column metadata is looked up again for every attribute of every row.
					objField.getDefault(objAttribute.TableName, objAttribute.ColumnName);
					if (objField.PK_COLUMN_BIT)
					{
						if (PK_DATA != "") PK_DATA += "|";

						PK_DATA += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(objAttribute.ColumnName + "=" + objValue);
					}
					i++;
				}
				objWxf.PK_DATA = PK_DATA;
				// Update closes the row opened by AddNew before the cursor moves on.
				objWxf.Update();
				objQueryRows.MoveNext();
			}
			objQueryRows.Close();
			_Entity.Wxf = objWxf;
			return _Entity;
		}


		/// <summary>
		/// Retrieve Method
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE Retrieves(XEventArgs objEventArgs, UID02003AE _Entity) 
		{
			if (!_DocsPermission.AccessRight("UID02003A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02003A", "NotAccessRight", ""));
				return _Entity;
			}

			List<UID02003AE> cUID02003AEs = new List<UID02003AE>();
			// Up to Top rows may come back, but only the first one is used further down.
			CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(Ixlelin.Entity.ZUSQLHDMEntity));
			objCriteriaRetrieve.Top = objEventArgs.Top;
			objCondition = objCriteriaRetrieve.NewCondition();
			// Read from the ZZOrderByAsc setting with default "YES"; every navigation mode below
			// sorts and compares relative to this direction.
			bool IS_ORDERBY_ASC = _Setting.getBoolean("ZZOrderByAsc", "YES");
			switch (objEventArgs.UDEF_CODE)
			{
				case "FIRST":
				objCriteriaRetrieve.OrderBy("USQL_CODE", IS_ORDERBY_ASC);
				break;

				// LAST reverses the configured order, so the first row returned is the last
				// record.
				case "LAST":
				objCriteriaRetrieve.OrderBy("USQL_CODE", !IS_ORDERBY_ASC);
				break;

				// NEXT keeps only keys strictly beyond the current one, taken from P_DATA when it
				// is "" is false, else USQL_CODE. For example, ascending with current "B" and rows
				// A, B, C keeps C.
				case "NEXT":
				if (_Entity.P_DATA == "")
				{
					if (IS_ORDERBY_ASC)
					{
						objCondition.GreaterThan("USQL_CODE", _Entity.USQL_CODE);}
					else
					{
						objCondition.LessThan("USQL_CODE", _Entity.USQL_CODE);}
				}
				else
				{
					if (IS_ORDERBY_ASC)
					{
						objCondition.GreaterThan("USQL_CODE", _Entity.P_DATA);}
					else
					{
						objCondition.LessThan("USQL_CODE", _Entity.P_DATA);}
				}
				objCriteriaRetrieve.OrderBy("USQL_CODE", IS_ORDERBY_ASC);
				break;

				// PREV always compares to USQL_CODE and sorts in reverse, so the nearest earlier
				// key comes first; for example, ascending with current "B" keeps A, sorted
				// descending.
				case "PREV":
				if (IS_ORDERBY_ASC)
				{
					objCondition.LessThan("USQL_CODE", _Entity.USQL_CODE);}
				else
				{
					objCondition.GreaterThan("USQL_CODE", _Entity.USQL_CODE);}
				objCriteriaRetrieve.OrderBy("USQL_CODE", !IS_ORDERBY_ASC);
				break;

				case "CANCEL":
				objCriteriaRetrieve.OrderBy("USQL_CODE", IS_ORDERBY_ASC);
				break;

				case "LOOKUP":
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);
				
				String LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
				String LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
				// 為了String.Split方便，在原先的字串加上";"
				LOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAME + ";";
				String[] configArray = LOOKUP_COLUMN_NAME.Split(';');
				for (int i = 0; i < configArray.Length; i++)
				{
					String lookup_column_name = configArray[i];
					// With more than one entry in the event data, each column gets its own
					// sub-condition under objCondition; otherwise the expression is added straight
					// to objCondition.
					if (objEventArgs.Data.Count > 1)
					{
						Condition objSubCondition = this.objCondition.NewCondition();
						objSubCondition.Expression(lookup_column_name, LOOKUP_DATA);
					}
					else
					{
						this.objCondition.Expression(lookup_column_name, LOOKUP_DATA);
					}
				}
				objCriteriaRetrieve.OrderBy("USQL_CODE", IS_ORDERBY_ASC);
				break;

				case "ACTIVETAB":
				// 讓使用者可以使用Hot Key來開啟某資料表
				if (_Entity.USQL_CODE != "") objCondition.Equals ("USQL_CODE", _Entity.USQL_CODE);
				objCriteriaRetrieve.OrderBy("USQL_CODE", IS_ORDERBY_ASC);
				break;
				
				default:
				//只使用Index key來搜尋時
				if (_Entity.USQL_CODE != "") objCondition.Equals ("USQL_CODE", _Entity.USQL_CODE);
				objCriteriaRetrieve.OrderBy("USQL_CODE", IS_ORDERBY_ASC);
				break;
			}
			// Applied after the switch, so the data-access rights narrow the condition of every
			// mode.
			_DataPermission.AccessCondition(objCondition);
			List<ZUSQLHDMEntity> objZUSQLHDMEntitys = Trans.RetrieveEntitys<ZUSQLHDMEntity>(objCriteriaRetrieve);
			ZZTrace.Debug(ZFILE_NAME, "...123456...["+objZUSQLHDMEntitys.Count);
			// 為了配合上下筆的功能，必需如作這樣的邏輯判斷
			if (objZUSQLHDMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
			{
				_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else 
				if (objZUSQLHDMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
			{
				_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else 
				if (objZUSQLHDMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
			{
				_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataBlank", "DataBlank"));
				return _Entity;
			}
			// Lookup、TabActive lookup不到資料時，仍給他看一下那份資料。2004/1/31
			else 
				if (objZUSQLHDMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
			{
			}
			else 
				if (objZUSQLHDMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
			{
			}
			else 
				if (objZUSQLHDMEntitys.Count == 0)
			{
				if (objEventArgs.UDEF_CODE == "CANCEL")
				{
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else
			{
				ZUSQLHDMEntity objZUSQLHDM = objZUSQLHDMEntitys[0] ;
				// Turns the trace flag on whenever a record is found; it is not reset here.
				ZZTrace.IXLELIN_DEBUG_LOG = true ;
				_Entity.USQL_CODE = objZUSQLHDM.USQL_CODE;
				_Entity.FROM_CLAUSE = objZUSQLHDM.FROM_CLAUSE;
				_Entity.ORDER_CLAUSE = objZUSQLHDM.ORDER_CLAUSE;
				_Entity.WHERE_CLAUSE = objZUSQLHDM.WHERE_CLAUSE;
				
				// Audit dates are turned into display strings with XConvert; the user and security
				// codes are copied as they are.
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(objZUSQLHDM.ZADD_DATE);
				_Entity.UZADD_USER = objZUSQLHDM.ZADD_USER;
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objZUSQLHDM.ZCHG_DATE);
				_Entity.UZCHG_USER = objZUSQLHDM.ZCHG_USER;
				_Entity.USECURITY_CODE1 = objZUSQLHDM.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = objZUSQLHDM.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = objZUSQLHDM.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = objZUSQLHDM.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = objZUSQLHDM.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = objZUSQLHDM.ZSECURITY_CODE6;

				_Entity.DATA_STATUS_CODE = "Verified";
			}
			return _Entity;
		}

		/// <summary>
		/// Add New data.
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE AddNew(UID02003AE _Entity) 
		{
			if (!_DocsPermission.AccessRight("UID02003A", ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02003A", "NotAddnewRight", ""));
				return _Entity;
			}

			// ATVT_CODE is set before Verify, so it is already set on the entity Verify sees.
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}
			else
			{
				ZUSQLHDMEntity objZUSQLHDM = new ZUSQLHDMEntity();
				ZZHDKeyLib oZZHDKeyLib = new ZZHDKeyLib();
				oZZHDKeyLib.Trans = Trans;

				objZUSQLHDM.USQL_CODE = _Entity.USQL_CODE;
				// The key alone is set before RetrieveEntity, so Verified being true afterwards
				// means a row with this code already exists.
				Trans.RetrieveEntity(objZUSQLHDM);
				
				if (objZUSQLHDM.Verified)
				{
					_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataExist", _Entity.USQL_CODE));
					return _Entity;
				}
				else
				{
					objZUSQLHDM.ZADD_DATE = DateTime.Now;
					objZUSQLHDM.ZADD_USER = ZZLOGON_ID;
					// Rights are computed again just before ACCESS_AUTH is read, so the six
					// security codes and SECURITY_RIGHT stamped on the new row reflect the current
					// user.
					_DataPermission.TABLE_NAME = "ZUSQLHDM";
					_DataPermission.DataAccessRight();

					objZUSQLHDM.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
					objZUSQLHDM.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
					objZUSQLHDM.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
					objZUSQLHDM.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
					objZUSQLHDM.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
					objZUSQLHDM.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
					objZUSQLHDM.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
					
					// The display fields are filled from the new object before saving; ZCHG_DATE
					// and ZCHG_USER are not set on a new row, so they show whatever the new entity
					// starts with.
					_Entity.UZADD_DATE = _Convert.ToDateTimeString(objZUSQLHDM.ZADD_DATE);
					_Entity.UZADD_USER = objZUSQLHDM.ZADD_USER;
					_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objZUSQLHDM.ZCHG_DATE);
					_Entity.UZCHG_USER = objZUSQLHDM.ZCHG_USER;
					_Entity.USECURITY_CODE1 = objZUSQLHDM.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2 = objZUSQLHDM.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3 = objZUSQLHDM.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4 = objZUSQLHDM.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5 = objZUSQLHDM.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6 = objZUSQLHDM.ZSECURITY_CODE6;


					objZUSQLHDM.USQL_CODE = _Entity.USQL_CODE;
					objZUSQLHDM.FROM_CLAUSE = _Entity.FROM_CLAUSE;
					objZUSQLHDM.ORDER_CLAUSE = _Entity.ORDER_CLAUSE;
					objZUSQLHDM.WHERE_CLAUSE = _Entity.WHERE_CLAUSE;

					// DATA_STATUS_CODE becomes Verified only after SaveChanges returns.
					Trans.SaveChanges(objZUSQLHDM);
					_Entity.DATA_STATUS_CODE = "Verified";
					return _Entity;
				}
			}
		}

		/// <summary>
		/// Update data.
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE Update(UID02003AE _Entity) 
		{
			if (!_DocsPermission.AccessRight("UID02003A", ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02003A", "NotUpdateRight", ""));
				return _Entity;
			}

			_Entity.ATVT_CODE = "UPDATE";
			// This check compares the untrimmed code, and Verify then checks the trimmed one, so
			// an empty code ends with two DataMiss entries while "  " ends with one.
			if (_Entity.USQL_CODE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataMiss", ""));
			}
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}
			else
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.ZUSQLHDMEntity));
				objCondition  =  objRetrieveEntity.NewCondition();
				objCondition.Equals("USQL_CODE", _Entity.USQL_CODE);
				// UpdateCondition narrows the key lookup, so a row outside the user's rights comes
				// back null or unverified and is reported as DataNotFd.
				_DataPermission.UpdateCondition(objCondition);
				EntityObject objQuery = Trans.RetrieveEntity(objRetrieveEntity);
				if (objQuery != null) 
				{
					ZUSQLHDMEntity objZUSQLHDM = (ZUSQLHDMEntity)objQuery;
					if (objZUSQLHDM.Verified)
					{
						// Only the change stamp is set; ZADD_DATE and ZADD_USER keep their stored
						// values.
						objZUSQLHDM.ZCHG_DATE = DateTime.Now;
						objZUSQLHDM.ZCHG_USER = ZZLOGON_ID;

						objZUSQLHDM.USQL_CODE = _Entity.USQL_CODE;
						objZUSQLHDM.FROM_CLAUSE = _Entity.FROM_CLAUSE;
						objZUSQLHDM.ORDER_CLAUSE = _Entity.ORDER_CLAUSE;
						objZUSQLHDM.WHERE_CLAUSE = _Entity.WHERE_CLAUSE;

						Trans.SaveChanges(objZUSQLHDM);
						
						// Copied after SaveChanges, so UZCHG_DATE shows the stamp just written.
						_Entity.UZADD_DATE = _Convert.ToDateTimeString(objZUSQLHDM.ZADD_DATE);
						_Entity.UZADD_USER = objZUSQLHDM.ZADD_USER;
						_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objZUSQLHDM.ZCHG_DATE);
						_Entity.UZCHG_USER = objZUSQLHDM.ZCHG_USER;
						_Entity.USECURITY_CODE1 = objZUSQLHDM.ZSECURITY_CODE1;
						_Entity.USECURITY_CODE2 = objZUSQLHDM.ZSECURITY_CODE2;
						_Entity.USECURITY_CODE3 = objZUSQLHDM.ZSECURITY_CODE3;
						_Entity.USECURITY_CODE4 = objZUSQLHDM.ZSECURITY_CODE4;
						_Entity.USECURITY_CODE5 = objZUSQLHDM.ZSECURITY_CODE5;
						_Entity.USECURITY_CODE6 = objZUSQLHDM.ZSECURITY_CODE6;

						_Entity.DATA_STATUS_CODE = "Verified";
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataNotFd", ""));
					}
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataNotFd", ""));
				}
				return _Entity;
						
			
			}
		}

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		/// <param name="_Entity"></param>
		/// <returns></returns>
		public UID02003AE Delete(UID02003AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02003A", ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02003A", "NotDeleteRight", ""));
				return _Entity;
			}

			_Entity.ATVT_CODE = "DELETE";
			// Unlike Update, Delete neither trims the code nor calls Verify.
			if (_Entity.USQL_CODE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataMiss", ""));
				return _Entity;
			}
			else
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.ZUSQLHDMEntity));
				objCondition  =  objRetrieveEntity.NewCondition();
				objCondition.Equals("USQL_CODE", _Entity.USQL_CODE);
				// DeleteCondition narrows the lookup the same way UpdateCondition does in Update.
				_DataPermission.DeleteCondition(objCondition);
				EntityObject objQuery = Trans.RetrieveEntity(objRetrieveEntity);
				if (objQuery != null) 
				{
					if (objQuery.Verified)
					{
						// A successful delete sets no status; the caller can tell success by an
						// empty Exceptions list.
						Trans.DeleteEntity(objQuery);
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataNotFd", ""));
						return _Entity;
					}
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("USQL_CODE", "DataNotFd", ""));
				}
				return _Entity;
						
			
			}
		}

		/// <summary>
		/// Returns the entity as passed, with no change.
		/// </summary>
		public UID02003AE UserDefine(XEventArgs objEventArgs, UID02003AE _Entity) 
		{
			
			return _Entity;
		}

		#endregion 

	}
 }
