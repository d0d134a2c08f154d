// Stand-in for the maker's data framework, which cannot be had: a small working
// replacement on PostgreSQL (Npgsql), with only the members that the screen's files call.
namespace Dot.StreamObject
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Data;
	using System.Linq;
	using System.Reflection;
	using Ixlelin.Framework.Util;
	using Npgsql;

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string Name { get; set; } = "";
		public string TableName { get; set; } = "";
		public string ColumnName { get; set; } = "";
	}

	public class EntityObject
	{
		public bool Verified { get; set; }
	}

	public class LogisticException : Exception
	{
		public string Name, Logistic, Refx;

		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}

	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cMessage)
		{
			if (IXLELIN_DEBUG_LOG) System.Diagnostics.Trace.WriteLine(cFile + ": " + cMessage);
		}

		public static void Error(string cFile, object objError)
		{
			Console.Error.WriteLine(cFile + ": " + objError);
		}
	}

	/// <summary>The terms of a condition all hold; its sub-conditions are alternatives.</summary>
	public class Condition
	{
		private List<Tuple<string, string, object>> _Terms = new List<Tuple<string, string, object>>();
		private List<Condition> _Subs = new List<Condition>();

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Subs.Add(objCondition);
			return objCondition;
		}

		public void Equals(string cColumn, object objValue) { Add(cColumn, "{0} = {1}", objValue); }
		public void GreaterThan(string cColumn, object objValue) { Add(cColumn, "{0} > {1}", objValue); }
		public void LessThan(string cColumn, object objValue) { Add(cColumn, "{0} < {1}", objValue); }
		public void Expression(string cColumn, string cText) { Add(cColumn, StreamContext.CONTAINS, cText); }

		private void Add(string cColumn, string cFormat, object objValue)
		{
			if (!Util.IsNullOrEmpty(cColumn)) _Terms.Add(Tuple.Create(cColumn, cFormat, objValue));
		}

		/// <summary>The SQL of the condition, "" when it holds no term; its values go to objValues.</summary>
		public string Sql(Dictionary<string, object> objValues)
		{
			List<string> objParts = new List<string>();
			foreach (Tuple<string, string, object> objTerm in _Terms)
			{
				string cName = "@c" + objValues.Count;
				objValues[cName] = objTerm.Item3;
				objParts.Add(string.Format(objTerm.Item2, StreamContext.Quote(objTerm.Item1), cName));
			}
			List<string> objAlternatives = _Subs.Select(c => c.Sql(objValues)).Where(s => s != "").ToList();
			if (objAlternatives.Count > 0) objParts.Add("(" + string.Join(" OR ", objAlternatives) + ")");
			return objParts.Count == 0 ? "" : "(" + string.Join(" AND ", objParts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		public Type EntityType;
		public int Top = 0;
		private Condition _Condition = new Condition();
		private List<string> _OrderBy = new List<string>();

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
		}

		public Condition NewCondition()
		{
			return _Condition;
		}

		public void OrderBy(string cColumn, bool bAscending)
		{
			_OrderBy.Add(StreamContext.Quote(cColumn) + (bAscending ? " ASC" : " DESC"));
		}

		public string Sql(Dictionary<string, object> objValues)
		{
			string cWhere = _Condition.Sql(objValues);
			return "SELECT * FROM " + StreamContext.Quote(StreamContext.TableOf(EntityType))
				+ (cWhere == "" ? "" : " WHERE " + cWhere)
				+ (_OrderBy.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _OrderBy))
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}

	/// <summary>
	/// Works on the PostgreSQL database that the configuration names by DbName. Writeable: one
	/// connection and transaction until Commit, RollBack or Close; otherwise no connection is held
	/// between calls.
	/// </summary>
	public class StreamContext
	{
		private static readonly ConnectionStringSettingsCollection CONNECTIONS = ConfigurationManager.ConnectionStrings;
		public const string CONTAINS = "position(lower({1}) in lower({0}::text)) > 0";
		public bool Writeable = false;
		/// <summary>The values of the statement that ZZQLite made last on this context.</summary>
		public Dictionary<string, object> Values = new Dictionary<string, object>();
		private string _ConnectionString;
		private NpgsqlConnection _Connection;
		private NpgsqlTransaction _Transaction;
		private Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();

		public StreamContext(string DbName)
		{
			_ConnectionString = CONNECTIONS[DbName].ConnectionString;
		}

		/// <summary>An identifier as PostgreSQL reads it unquoted, quoted part by part.</summary>
		public static string Quote(string cName)
		{
			return string.Join(".", cName.Split('.').Select(p => "\"" + p.Trim().ToLower().Replace("\"", "\"\"") + "\""));
		}

		public static string TableOf(Type objType)
		{
			return Mappings(objType).First().Value.TableName;
		}

		private static Dictionary<PropertyInfo, AttributeMapping> Mappings(Type objType)
		{
			return objType.GetProperties().Where(p => p.IsDefined(typeof(AttributeMapping), true))
				.ToDictionary(p => p, p => (AttributeMapping)p.GetCustomAttributes(typeof(AttributeMapping), true)[0]);
		}

		/// <summary>Does the work with a command of cSql; when not Writeable the connection goes after it.</summary>
		private T Run<T>(string cSql, Dictionary<string, object> objValues, Func<NpgsqlCommand, T> objWork)
		{
			try
			{
				if (_Connection == null)
				{
					_Connection = new NpgsqlConnection(_ConnectionString);
					_Connection.Open();
				}
				if (Writeable && _Transaction == null) _Transaction = _Connection.BeginTransaction();
				using (NpgsqlCommand objCommand = new NpgsqlCommand(cSql, _Connection, _Transaction))
				{
					foreach (KeyValuePair<string, object> objValue in objValues)
					{
						objCommand.Parameters.AddWithValue(objValue.Key, objValue.Value ?? DBNull.Value);
					}
					return objWork(objCommand);
				}
			}
			finally
			{
				if (!Writeable) Close();
			}
		}

		/// <summary>Runs cSql and hands each row read (at most nTop, 0 for all) to objRow.</summary>
		public void Read(string cSql, Dictionary<string, object> objValues, int nTop, Action<IDataRecord> objRow)
		{
			Run(cSql, objValues, c =>
			{
				using (NpgsqlDataReader objReader = c.ExecuteReader())
				{
					for (int i = 0; (nTop <= 0 || i < nTop) && objReader.Read(); i++) objRow(objReader);
				}
				return 0;
			});
		}

		public int Execute(string cSql, Dictionary<string, object> objValues)
		{
			return Run(cSql, objValues, c => c.ExecuteNonQuery());
		}

		/// <summary>The rows of cSql, its values given in order as @p0, @p1, ..., keyed by upper-case column name.</summary>
		public List<VContexts> Select(string cSql, params object[] objValues)
		{
			Dictionary<string, object> objParameters = new Dictionary<string, object>();
			for (int i = 0; i < objValues.Length; i++) objParameters["@p" + i] = objValues[i];
			List<VContexts> objRows = new List<VContexts>();
			Read(cSql, objParameters, 0, r =>
			{
				VContexts objRow = new VContexts();
				for (int i = 0; i < r.FieldCount; i++) objRow[r.GetName(i).ToUpper()] = Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
				objRows.Add(objRow);
			});
			return objRows;
		}

		/// <summary>The columns that cSql reads, named in upper case.</summary>
		public List<AttributeMapping> Columns(string cSql, Dictionary<string, object> objValues)
		{
			return Run(cSql, objValues, c =>
			{
				using (NpgsqlDataReader objReader = c.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
				{
					return objReader.GetColumnSchema().Select(o => new AttributeMapping
					{
						Name = o.ColumnName.ToUpper(),
						TableName = (o.BaseTableName ?? "").ToUpper(),
						ColumnName = (o.BaseColumnName ?? o.ColumnName).ToUpper()
					}).ToList();
				}
			});
		}

		/// <summary>The primary key columns of a table, in upper case, read once a context.</summary>
		public List<string> PrimaryKey(string cTable)
		{
			if (!_Keys.ContainsKey(cTable)) _Keys[cTable] = Select("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey)"
				+ " WHERE i.indisprimary AND i.indrelid = to_regclass(@p0)", Quote(cTable)).Select(r => r["ATTNAME"].ToUpper()).ToList();
			return _Keys[cTable];
		}

		private void Fill(EntityObject objEntity, IDataRecord objRecord)
		{
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in Mappings(objEntity.GetType()))
			{
				object objValue = objRecord[objMapping.Value.ColumnName.ToLower()];
				if (objValue != DBNull.Value) objMapping.Key.SetValue(objEntity, Convert.ChangeType(objValue, objMapping.Key.PropertyType));
			}
			objEntity.Verified = true;
		}

		private string KeyWhere(EntityObject objEntity, Dictionary<string, object> objValues)
		{
			Dictionary<PropertyInfo, AttributeMapping> objMappings = Mappings(objEntity.GetType());
			Condition objCondition = new Condition();
			foreach (string cColumn in PrimaryKey(TableOf(objEntity.GetType())))
			{
				objCondition.Equals(cColumn, objMappings.First(m => m.Value.ColumnName.ToUpper() == cColumn).Key.GetValue(objEntity));
			}
			return objCondition.Sql(objValues);
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			Dictionary<string, object> objValues = new Dictionary<string, object>();
			List<T> objEntitys = new List<T>();
			Read(objCriteria.Sql(objValues), objValues, 0, r =>
			{
				T objEntity = (T)Activator.CreateInstance(objCriteria.EntityType);
				Fill(objEntity, r);
				objEntitys.Add(objEntity);
			});
			return objEntitys;
		}

		/// <summary>The first entity that the criteria match, or null.</summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			return RetrieveEntitys<EntityObject>(objCriteria).FirstOrDefault();
		}

		/// <summary>Fills the entity by its key; Verified tells whether it was found.</summary>
		public void RetrieveEntity(EntityObject objEntity)
		{
			Dictionary<string, object> objValues = new Dictionary<string, object>();
			string cSql = "SELECT * FROM " + Quote(TableOf(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, objValues);
			Read(cSql, objValues, 1, r => Fill(objEntity, r));
		}

		/// <summary>Inserts an entity that is not Verified, updates it by its key otherwise.</summary>
		public void SaveChanges(EntityObject objEntity)
		{
			Dictionary<string, object> objValues = new Dictionary<string, object>();
			List<string> objColumns = new List<string>();
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in Mappings(objEntity.GetType()))
			{
				object objValue = objMapping.Key.GetValue(objEntity);
				objValues["@v" + objValues.Count] = DateTime.MinValue.Equals(objValue) ? null : objValue;
				objColumns.Add(Quote(objMapping.Value.ColumnName));
			}
			string cTable = Quote(TableOf(objEntity.GetType()));
			if (objEntity.Verified)
			{
				Execute("UPDATE " + cTable + " SET " + string.Join(", ", objColumns.Select((c, i) => c + " = @v" + i))
					+ " WHERE " + KeyWhere(objEntity, objValues), objValues);
			}
			else
			{
				Execute("INSERT INTO " + cTable + " (" + string.Join(", ", objColumns) + ") VALUES ("
					+ string.Join(", ", objValues.Keys) + ")", objValues);
			}
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			Dictionary<string, object> objValues = new Dictionary<string, object>();
			Execute("DELETE FROM " + Quote(TableOf(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, objValues), objValues);
			objEntity.Verified = false;
		}

		/// <summary>Ends the transaction; later work goes on in a new one.</summary>
		public void Commit()
		{
			if (_Transaction != null) _Transaction.Commit();
			_Transaction = null;
		}

		public void RollBack()
		{
			if (_Transaction != null) _Transaction.Rollback();
			_Transaction = null;
		}

		/// <summary>Rolls back what is not committed and lets the connection go.</summary>
		public void Close()
		{
			RollBack();
			if (_Connection != null) _Connection.Close();
			_Connection = null;
		}
	}
}
