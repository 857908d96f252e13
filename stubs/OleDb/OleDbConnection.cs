// Stand-in for System.Data.OleDb.OleDbConnection with the Microsoft Jet 4.0 provider (Access .mdb).
// Mono's OleDb throws NotImplementedException, so the connection hands on to Mono.Data.Sqlite over
// libsqlite3; CFC.mdb is an SQLite file made from 001_FendaLixAccessDB/CFC.sql. Only the members
// the tbl* classes call.
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal class OleDbConnection
	{
		private readonly string dataSource;
		private readonly SqliteConnection sqlite;
		private readonly List<OleDbDataReader> readers = new List<OleDbDataReader>();

		static OleDbConnection()
		{
			JetFunctions.Register();
		}

		public OleDbConnection(string connectionString)
		{
			// Jet reads "Data Source=<path>" among its other keys; the path is kept as given.
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && string.Compare(part.Substring(0, eq).Trim(), "Data Source", true) == 0)
					dataSource = part.Substring(eq + 1).Trim();
			}
			// libsqlite3 sees no MONO_IOMAP, so the code's backslashes become slashes here. Jet does
			// not create a missing database, hence FailIfMissing.
			sqlite = new SqliteConnection("Data Source=" + dataSource.Replace('\\', '/') + ";FailIfMissing=True");
		}

		public string DataSource
		{
			get { return dataSource; }
		}

		public ConnectionState State
		{
			get { return sqlite.State; }
		}

		public void Open()
		{
			try
			{
				sqlite.Open();
				// FileCourier and the wizard share the file from several processes and threads;
				// Jet waited for a record lock, SQLite waits this long for the file lock.
				using (SqliteCommand busy = new SqliteCommand("PRAGMA busy_timeout=30000", sqlite))
					busy.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e);
			}
		}

		/// <summary>Closes the readers still open on this connection, as the provider did.</summary>
		public void Close()
		{
			foreach (OleDbDataReader reader in readers.ToArray())
				reader.Close();
			readers.Clear();
			sqlite.Close();
		}

		internal SqliteConnection Sqlite
		{
			get { return sqlite; }
		}

		internal void Track(OleDbDataReader reader)
		{
			readers.Add(reader);
		}
	}
}
