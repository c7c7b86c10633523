/*
 * Implements IDbDataAdapter by passing every member on to one SQL data adapter. All four commands
 * are created on the given connection with empty text, and derived adapters supply the SQL. Fill
 * and Update are virtual so derived adapters can wrap them. DALItem uses TableMappings to find its
 * main table.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Basis der DataAdapter: Select-, Insert-, Update- und DeleteCommand auf einer Verbindung;
	/// die Ergebnismengen Table, Table1, ... werden über _DbDataAdapter.TableMappings den Tabellen zugeordnet.
	/// </summary>
	public abstract class DataAdapterBase : IDbDataAdapter
	{
		protected DbDataAdapter _DbDataAdapter;

		protected DataAdapterBase(IDbConnection DbConnection)
		{
			_DbDataAdapter = new global::SqlServerStandIn.SqlDataAdapter();
			_DbDataAdapter.SelectCommand = new global::DBAL.SQL.Client.SqlCommand("", DbConnection);
			_DbDataAdapter.InsertCommand = new global::DBAL.SQL.Client.SqlCommand("", DbConnection);
			_DbDataAdapter.UpdateCommand = new global::DBAL.SQL.Client.SqlCommand("", DbConnection);
			_DbDataAdapter.DeleteCommand = new global::DBAL.SQL.Client.SqlCommand("", DbConnection);
		}

		#region IDbDataAdapter
		public IDbCommand SelectCommand
		{
			get { return _DbDataAdapter.SelectCommand; }
			// The value is cast to DbCommand, so an IDbCommand that does not derive from DbCommand
			// throws InvalidCastException. The same holds for the three setters below.
			set { _DbDataAdapter.SelectCommand = (DbCommand)value; }
		}

		public IDbCommand InsertCommand
		{
			get { return _DbDataAdapter.InsertCommand; }
			set { _DbDataAdapter.InsertCommand = (DbCommand)value; }
		}

		public IDbCommand UpdateCommand
		{
			get { return _DbDataAdapter.UpdateCommand; }
			set { _DbDataAdapter.UpdateCommand = (DbCommand)value; }
		}

		public IDbCommand DeleteCommand
		{
			get { return _DbDataAdapter.DeleteCommand; }
			set { _DbDataAdapter.DeleteCommand = (DbCommand)value; }
		}
		#endregion

		#region IDataAdapter
		public MissingMappingAction MissingMappingAction
		{
			get { return _DbDataAdapter.MissingMappingAction; }
			set { _DbDataAdapter.MissingMappingAction = value; }
		}

		public MissingSchemaAction MissingSchemaAction
		{
			get { return _DbDataAdapter.MissingSchemaAction; }
			set { _DbDataAdapter.MissingSchemaAction = value; }
		}

		/// <summary>
		/// DALItem.DefaultTable looks up the "Table" mapping here to find its main table in the
		/// DataSet.
		/// </summary>
		public ITableMappingCollection TableMappings
		{
			get { return _DbDataAdapter.TableMappings; }
		}

		public virtual int Fill(DataSet dataSet)
		{
			return _DbDataAdapter.Fill(dataSet);
		}

		public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType)
		{
			return _DbDataAdapter.FillSchema(dataSet, schemaType);
		}

		public IDataParameter[] GetFillParameters()
		{
			return _DbDataAdapter.GetFillParameters();
		}

		/// <summary>
		/// DbDataAdapter.Update runs InsertCommand, UpdateCommand or DeleteCommand for each row
		/// according to its RowState. Each command therefore needs its text before a row in that
		/// state is saved.
		/// </summary>
		public virtual int Update(DataSet dataSet)
		{
			return _DbDataAdapter.Update(dataSet);
		}
		#endregion
	}
}
