// Stand-in for System.Data.OleDb.OleDbException, OleDbErrorCollection and OleDbError as the Microsoft
// Jet 4.0 provider raised them. Mono's OleDb throws NotImplementedException; these carry the errors of
// Mono.Data.Sqlite. A duplicate key gets Jet's SQLState "3022"; other SQLite errors carry SQLite's
// result code name. Only the members the tbl* classes call.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class OleDbError
	{
		private readonly string sqlState;

		internal OleDbError(string sqlState)
		{
			this.sqlState = sqlState;
		}

		public string SQLState
		{
			get { return sqlState; }
		}
	}

	internal sealed class OleDbErrorCollection
	{
		private readonly OleDbError[] errors;

		internal OleDbErrorCollection(params OleDbError[] errors)
		{
			this.errors = errors;
		}

		public OleDbError this[int index]
		{
			get { return errors[index]; }
		}
	}

	internal sealed class OleDbException : DbException
	{
		private readonly OleDbErrorCollection errors;

		internal OleDbException(string message, string sqlState) : base(message)
		{
			errors = new OleDbErrorCollection(new OleDbError(sqlState));
		}

		internal OleDbException(SqliteException e) : base(e.Message, e)
		{
			bool duplicateKey = e.ErrorCode == SQLiteErrorCode.Constraint && e.Message.Contains("UNIQUE");
			errors = new OleDbErrorCollection(new OleDbError(duplicateKey ? "3022" : e.ErrorCode.ToString()));
		}

		public OleDbErrorCollection Errors
		{
			get { return errors; }
		}
	}
}
