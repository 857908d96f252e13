// Stand-in for System.Data.OleDb.OleDbDataReader over the Microsoft Jet 4.0 provider. Mono's OleDb
// throws NotImplementedException; this reads through Mono.Data.Sqlite. Values come back in the .NET
// types Jet gave for the column (Jet 4 has no 64-bit integers, so whole numbers are Int32), and the
// typed getters convert the stored value as leniently as Jet did. Only the members the tbl* classes
// call.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal class OleDbDataReader
	{
		private readonly SqliteCommand command;
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
		{
			this.command = command;
			this.reader = reader;
		}

		public bool IsClosed
		{
			get { return reader.IsClosed; }
		}

		public bool Read()
		{
			try
			{
				return reader.Read();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e);
			}
		}

		public void Close()
		{
			if (!reader.IsClosed)
			{
				reader.Close();
				command.Dispose();
			}
		}

		public bool IsDBNull(int i)
		{
			return reader.IsDBNull(i);
		}

		public string GetString(int i)
		{
			return (string)GetValue(i);
		}

		public int GetInt32(int i)
		{
			return Convert.ToInt32(GetValue(i));
		}

		public short GetInt16(int i)
		{
			return Convert.ToInt16(GetValue(i));
		}

		public double GetDouble(int i)
		{
			return Convert.ToDouble(GetValue(i));
		}

		public decimal GetDecimal(int i)
		{
			return Convert.ToDecimal(GetValue(i));
		}

		public bool GetBoolean(int i)
		{
			return Convert.ToBoolean(GetValue(i));
		}

		public DateTime GetDateTime(int i)
		{
			return Convert.ToDateTime(GetValue(i));
		}

		internal object GetValue(int i)
		{
			object value = reader.GetValue(i);
			return value is long ? (object)Convert.ToInt32(value) : value;
		}

		internal int FieldCount
		{
			get { return reader.FieldCount; }
		}

		/// <summary>
		/// SQLite reads Jet's parenthesised joins as subqueries and numbers a repeated column name
		/// there ("Description:1"); Jet named the column as selected.
		/// </summary>
		internal string GetName(int i)
		{
			return System.Text.RegularExpressions.Regex.Replace(reader.GetName(i), ":[0-9]+$", "");
		}

		internal Type GetFieldType(int i)
		{
			Type type = reader.GetFieldType(i);
			return type == typeof(long) ? typeof(int) : type;
		}
	}
}
